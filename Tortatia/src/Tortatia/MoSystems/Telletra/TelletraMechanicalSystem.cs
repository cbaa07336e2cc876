/*
 * Defines the mechanical Telletra system: its name, choices and carriage length limits, and the
 * BOM items it adds after the base calculation. Calculate runs the base calculation, then pushes
 * the carriage color as the quote's default. With that color in place it adds handles for each
 * carriage's front and back panels and one chain cover per carriage, then pops the color. Each
 * handle is configured from its panel's handle option, the shelving, the column and the closing
 * partitions.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Tortatia.Products;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Foundation.Canvas;
using Tortatia.MoClient;
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraMechanicalSystem : TelletraSystem
    {
		///////////////////////////////////////////////////////////////////////////////////
		// STATIC FIELDS

		public const string Name = "TelletraMechanical";

		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... CoreSystem

		public override void Calculate(BOM quote)
		{
			base.Calculate(quote);

			// Push and pop stay paired around the handle and chain cover steps, so the carriage
			// color is the default only for those lines.
			quote.PushDefaultColor(GetCarriageColor());

			CalculateHandles(quote);

			CalculateChainCovers(quote);

			quote.PopDefaultColor();
		}

		public override void Configure()
		{
			base.Configure();

			// Once Configure has run, a handle named DF or BP has been renamed to HMM.
			if (HandleOption.Value.Name == "DF" || HandleOption.Value.Name == "BP")
			{
				HandleOption.Value.Name = "HMM";
			}
		}

		/// <summary>
		/// This uses the same sequence as the electrical choices command, except that panel
		/// spacings come from the base initializer and the handles are HSC and HSSC.
		/// </summary>
		public override SystemChoices GetChoices()
		{
			var choices = new SystemChoices();

			BaseSystemChoicesCommand.InitializeAvailablePanelSpacings(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableRamps(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableFloors(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableBaseShelfDepths(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableTiers(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableHeights(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableShelfs(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableShelfDepths(this, choices);
			BaseSystemChoicesCommand.InitializeAvailableSectionWidths(this, choices);

			InitializeHandleChoices(this, choices);

			return choices;
		}

		public override string GetCoreName()
		{
			return Name;
		}

		public override string ToString()
		{
			return "Telletra Mechanical";
		}

		public override VRange GetCarriageLengthRange(bool enableUnlimited)
		{
			// Unlimited length needs both the client permission and the caller's flag. If either
			// is false, the upper bound is 589.5 for GreenRak and 432 otherwise, with a minimum of
			// 36 in all cases.
			if (MoClientAccess.HasUnlimitedCarriageLength() && enableUnlimited)
			{
				return new VRange(36f, float.MaxValue);
			}

			return IsGreenRak
				? new VRange(36f, 589.5f)
				: new VRange(36f, 432f);
		}

		protected override void CalculateExtra(BOM quote)
		{
		}

		protected override TelletraCarriagesCalculator GetTelletraCarriagesCalculator()
		{
			return TelletraMechanicalCarriagesCalculator.Create(this);
		}

		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... ElevationRenderer

		protected override void DrawElevationC_Extra(IGraphics2D drawer, Section section, float x, float y, float width, float height)
		{
		}

		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... FullRenderer

		protected override void DrawElevationFullExtra(IGraphics2D drawer)
		{
		}

		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... Renderer

		protected override void RenderExtra(IDrawer3D drawer)
		{
		}

		///////////////////////////////////////////////////////////////////////////////////
		// STATIC METHODS

		private static void InitializeHandleChoices(BaseSystem system, SystemChoices choices)
		{
			choices.HandleChoices.Clear();
			choices.HandleChoices.Add("HSC");
			choices.HandleChoices.Add("HSSC");
		}

		///////////////////////////////////////////////////////////////////////////////////
		// METHODS

		private void CalculateChainCovers(BOM quote)
		{
			foreach (var carriage in GetAllCarriages())
			{
				ChainCover.Calculate(quote, carriage, "00.601.566.01");
			}
		}

		private void CalculateHandles(BOM quote)
		{
			// The system itself is passed to each handle, and the shelving color is read once for
			// all carriages.
			var handles = this;
			string shelvingColor = handles.GetShelvingColor();

			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					foreach (var handle in CreateTelletraHandles(carriage))
					{
						handle.Calculate(quote, handles, shelvingColor);
					}
				}
			}
		}

		private static TelletraHandle CreateTelletraHandle(Carriage carriage, FrontRearPanel panel)
		{
			// A panel without a handle returns null, and CreateTelletraHandles drops that null.
			var handle = new TelletraHandle();

			// no handle ?
			if (!panel.Handle.Exists)
			{
				return null;
			}

			handle.NewCarriage = carriage.System.NewCarriage();
			handle.Width = carriage.GetCarriageWidth();

			if (panel.IsFront)
			{
				// Back-to-back is judged on the section nearest the panel: the first section for
				// the front, the last for the back. It also requires a double-faced carriage.
				handle.BackToBack = carriage.Sections.First.IsBackToBack() && carriage.IsDoubleFace;
			}
			else
			{
				handle.BackToBack = carriage.Sections.Last.IsBackToBack() && carriage.IsDoubleFace;
			}

			handle.Wood = panel.HasWoodPanel();

			if (carriage.HasNoShelving())
			{
				handle.Shelving = TelletraHandle.ShelvingEnum.None;
			}
			else
			{
				// An unlisted shelving id leaves Shelving at its default value.
				switch (carriage.ShelvingId)
				{
					case "Galrotor":
					{
						handle.Shelving = TelletraHandle.ShelvingEnum.Galrotor;
						break;
					}

					case "SmartShelf":
					case "Hybria":
					case "Lockers":
					case "GreenRak":
					{
						handle.Shelving = TelletraHandle.ShelvingEnum.SmartShelf;
						break;
					}
				}
			}

			// With no column, Column is true only when there is no shelving, and ColumnCover stays
			// false.
			if (carriage.HasColumn())
			{
				handle.Column = true;
				handle.ColumnCover = true;
			}
			else
			{
				handle.Column = carriage.HasNoShelving();
				handle.ColumnCover = false;
			}

			// ALL or BOTH mark closing on both panels, and REAR marks only the back panel. Any
			// other kind, or shelving other than SmartShelf or Hybria, leaves Closing at its
			// default.
			if (carriage.ShelvingId == "SmartShelf" || carriage.ShelvingId == "Hybria")
			{
				if (carriage.System.GeneralOption.ClosingPartitions.Exists)
				{
					switch (carriage.System.GeneralOption.ClosingPartitions.Kind)
					{
						case ClosingPartitionOption.ClosingPartitionEnum.ALL:
						case ClosingPartitionOption.ClosingPartitionEnum.BOTH:
						{
							handle.Closing = true;
							break;
						}

						case ClosingPartitionOption.ClosingPartitionEnum.REAR:
						{
							handle.Closing = !panel.IsFront;
							break;
						}
					}
				}
			}

			// Each pair gives Normal and Short sizes. Every listed name uses the system panel
			// color, the handle color with T appended, and no lock pin. An unlisted name leaves
			// these fields at their defaults.
			switch (panel.Handle.Name)
			{
				case "HBP":
				case "HMM":
				{
					handle.Handle = TelletraHandle.HandleEnum.BlackProw;
					handle.Size = TelletraHandle.SizeEnum.Normal;
					handle.PanelColor = carriage.System.GetPanelColor();
					handle.HandleColor = carriage.HandleOption.Value.Color + "T";
					handle.LockPin = false;
					break;
				}

				case "HSBP":
				case "HSMM":
				{
					handle.Handle = TelletraHandle.HandleEnum.BlackProw;
					handle.Size = TelletraHandle.SizeEnum.Short;
					handle.PanelColor = carriage.System.GetPanelColor();
					handle.HandleColor = carriage.HandleOption.Value.Color + "T";
					handle.LockPin = false;
					break;
				}

				case "HSC":
				{
					handle.Handle = TelletraHandle.HandleEnum.SafeCrank;
					handle.Size = TelletraHandle.SizeEnum.Normal;
					handle.PanelColor = carriage.System.GetPanelColor();
					handle.HandleColor = carriage.HandleOption.Value.Color + "T";
					handle.LockPin = false;
					break;
				}

				case "HSSC":
				{
					handle.Handle = TelletraHandle.HandleEnum.SafeCrank;
					handle.Size = TelletraHandle.SizeEnum.Short;
					handle.PanelColor = carriage.System.GetPanelColor();
					handle.HandleColor = carriage.HandleOption.Value.Color + "T";
					handle.LockPin = false;
					break;
				}
			}

			return handle;
		}

		private static IEnumerable<TelletraHandle> CreateTelletraHandles(Carriage carriage)
		{
			// create the collection
			var result = new List<TelletraHandle>();

			// first
			var handle = CreateTelletraHandle(carriage, carriage.FrontPanel);
			// The front handle is added before the back one, so each carriage yields zero, one or
			// two handles in that order.
			if (handle != null)
			{
				result.Add(handle);
			}


			// second
			handle = CreateTelletraHandle(carriage, carriage.BackPanel);
			if (handle != null)
			{
				result.Add(handle);
			}

			return result;
		}

		public override System.Windows.Forms.DialogResult ShowProperties()
		{
			var result = CoreSystemForm.Show(new TelletraMechanicalControl(this));

			if (result == DialogResult.OK)
			{
				Utils.UI.MessageForm.Instance.Reset();
			}

			return result;
		}
	}
}
