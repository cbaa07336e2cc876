/*
 * Computes the bill of materials for one carriage. Calculate sends a floor-fixed carriage to two
 * flush stops and an old-type carriage to one summary line plus fixed-carriage extras. A new-type
 * carriage goes either to a target definition or to a NewCarriage built from the carriage's
 * options. Both new-type paths open a product with BeginProduct, add parts, label it CARRIAGE and
 * close it with EndProduct, so every part in between is grouped under that product.
 */
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products.Telletra;
using Tortatia.Products.Shared;
using Tortatia.Products.Target;
using System.Linq;
using Utils.Core;
using CarriageLength = Tortatia.Products.Shared.CarriageLength;
using Carriage = Tortatia.Products.Shared.Carriage;

namespace Tortatia.MoSystems.Telletra
{
	public abstract class TelletraCarriageCalculator : CarriageDecorator
	{
		public void Calculate(BOM quote)
		{
			GenericSystem genericSystem = Carriage().System as GenericSystem;
			if (!Carriage().IsFixedOnFloor)
			{
				CarriageLength carriageLength = new CarriageLength(Carriage());
				if (Carriage().System.NewCarriage())
				{
					CalculateNewTelletraCarriage(quote, genericSystem);
				}
				else
				{
					quote.AddTelletraCarriage(1, GetCarriageCode(), GetShelvingCode(), Carriage().GetCarriageWidth(), carriageLength.FixedLength, GetSectionLengthText(carriageLength.Sec1), carriageLength.SubLengthSimpleText, Carriage().IsMetric(), Carriage().IsDoubleFace, HasDualAccess(), GetMotorsCode(), HasRatchet(), Carriage().System.IsTwoPartsCarriage(Carriage()));
					CalculateFixedCarriageExtra(quote, null);
				}
			}
			else
			{
				FlushStopComponent.Calculate(quote, 2, Carriage().System.GetCarriageColor(), Carriage().System.NewCarriage());
			}
		}

		public void CalculateNewTelletraCarriage(BOM quote, GenericSystem system)
		{
			// The null-conditional check sends any system that is not a TelletraSystem, or has
			// TargetCarriage off, to the default path.
			if ((system as TelletraSystem)?.TargetCarriage == true)
			{
				CalculateNewTelletraCarriageTarget(quote, (TelletraSystem)system);
			}
			else
			{
				CalculateNewTelletraCarriageDefault(quote, system);
			}
		}

		public void CalculateNewTelletraCarriageDefault(BOM quote, GenericSystem system)
		{
			NewCarriage newCarriage = CreateNewTelletraCarriage();
			newCarriage.Build();
			// A fixed carriage that yields no materials is rebuilt with the shared calculator's
			// AlwaysValid flag on. The flag is set back to false right after, so later builds are
			// validated again.
			if (!newCarriage.Materials.Any() && Carriage().IsFixe)
			{
				Tortatia.MoMoney.Products.Telletra.Calculator.Instance.AlwaysValid = true;
				newCarriage = CreateNewTelletraCarriage();
				newCarriage.Build();
				Tortatia.MoMoney.Products.Telletra.Calculator.Instance.AlwaysValid = false;
			}
			quote.BeginProduct("", newCarriage.Description, "ME", Carriage().System.GetCarriageColor());
			foreach (string material in newCarriage.Materials)
			{
				quote.AddProduct(1, material, "", Carriage().System.GetCarriageColor(), Tortatia.MoMoney.Material.MaterialEnum.Normal);
			}
			// If even the retry produced nothing, an ERROR line marks the failure inside the
			// product.
			if (!newCarriage.Materials.Any())
			{
				quote.AddDirectProduct(1, "ERROR", "UNABLE TO BUILD THIS CARRIAGE", "", 0f, 0f, "");
			}
			if (Carriage().IsMobile)
			{
				if (system.Shelving().GetName() == "GreenRak")
				{
					CalculateWheels(quote, newCarriage, system, "MC.WHEELMT");
				}
				else
				{
					CalculateWheels(quote, newCarriage, system, "MC.WHEEL");
				}
			}
			CalculateFixedCarriageExtra(quote, newCarriage);
			// Break is true only for a mobile carriage with the mechanical brake option. Both
			// bumpers are added either way, and the brake only adds the CalculateBreak parts.
			if (newCarriage.Break)
			{
				TelletraBumperCalculator.CalculateBumper(quote, Carriage(), Carriage().BumperLeft.Value);
				TelletraBumperCalculator.CalculateBumper(quote, Carriage(), Carriage().BumperRight.Value);
				TelletraNewCarriageCalculator.CalculateBreak(quote, Carriage());
			}
			else
			{
				TelletraBumperCalculator.CalculateBumper(quote, Carriage(), Carriage().BumperLeft.Value);
				TelletraBumperCalculator.CalculateBumper(quote, Carriage(), Carriage().BumperRight.Value);
			}
			if (Carriage().ShelvingId == "Galrotor")
			{
				// Galrotor carriages always get two packs at no charge, double- or single-face
				// according to the carriage.
				quote.AddProduct(2, Carriage().IsDoubleFace ? "PACK.40DF" : "PACK.40SF", "", Carriage().System.GetCarriageColor(), Tortatia.MoMoney.Material.MaterialEnum.NoCharge);
			}
			quote.SetLabels(new string[]
			{
				"CARRIAGE"
			});
			quote.EndProduct();
		}

		public void CalculateNewTelletraCarriageTarget(BOM quote, TelletraSystem system)
		{
			Carriage carriage = Carriage();
			string carriageColor = carriage.System.GetCarriageColor();
			// The definition is looked up from the section widths and the extra-rail option. With
			// no match, the method returns before BeginProduct, so nothing is added for this
			// carriage.
			TargetCarriageDef carriageDef = TargetFactory.GetCarriageDef(Carriage().CarriageLength.Value.GetSectionWidths().ToArray<float>(), system.TargetExtraRail);
			float carriageWidth = carriage.GetCarriageWidth();
			if (carriageDef == null)
			{
				return;
			}
			quote.BeginProduct("", carriageDef.GetDescription(carriageWidth), "ME", carriageColor);
			foreach (string sectionCode in carriageDef.CarriageSections)
			{
				// Each section code is a format template filled with the carriage width.
				string productCode = BOM.Format(sectionCode, new object[]
				{
					carriageWidth
				});
				quote.AddProduct(1, productCode, "", carriageColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
			}
			if (!carriageDef.CarriageSections.Any<string>())
			{
				quote.AddDirectProduct(1, "ERROR", "UNABLE TO BUILD THIS CARRIAGE", "", 0f, 0f, "");
			}
			// Adds one wheel product per rail in the definition.
			CalculateWheels(quote, "MC.WHEEL", carriageDef.Rails.Count<float>(), Carriage().GetCarriageWidth());
			if (system.TargetSafetyBrake)
			{
				TelletraNewCarriageCalculator.CalculateBreak(quote, Carriage());
			}
			quote.AddProduct(carriageDef.BumperCount, carriageDef.BumperProduct, "", carriageColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.AddProduct(carriageDef.RessortCount, carriageDef.RessortProduct, "", carriageColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.SetLabels(new string[]
			{
				"CARRIAGE"
			});
			quote.EndProduct();
		}

		public string GetShelvingCode()
		{
			// These codes feed the old-type summary line: X without shelving, Q for SmartShelf or
			// Hybria, A for Galrotor, and empty for any other id.
			if (Carriage().NoShelvingOption.Value.Exists)
			{
				return "X";
			}
			string shelvingId = Carriage().ShelvingId;
			switch (shelvingId)
			{
				case "SmartShelf":
				case "Hybria":
					return "Q";
				case "Galrotor":
					return "A";
				default:
					return "";
			}
		}

		public virtual NewCarriage CreateNewTelletraCarriage()
		{
			NewCarriage newCarriage = new NewCarriage();
			// Tandem overrides the mobile or fixed code with MA.
			newCarriage.Carriage = (Carriage().IsMobile ? "ME" : "FX");
			if (Carriage().IsTandem)
			{
				newCarriage.Carriage = "MA";
			}
			newCarriage.Width = Carriage().GetCarriageWidth();
			newCarriage.DualAccess = Carriage().System.GeneralOption.DualAccess;
			newCarriage.Max96 = Carriage().System.GeneralOption.OnlySmallParts.Value;
			newCarriage.Max72 = Carriage().System.GeneralOption.OnlyExtraSmallParts.Value;
			newCarriage.Break = (Carriage().MechanicalSafetyBrake.Value && Carriage().IsMobile);

			string shelvingId = Carriage().ShelvingId;
			// An id not listed leaves Shelving unassigned here; Lozier shelving on a GenericSystem
			// later replaces the result with L.
			switch (shelvingId)
			{
				case "SmartShelf":
				case "Hybria":
					newCarriage.Shelving = "S";
					break;
				case "Galrotor":
					newCarriage.Shelving = "A";
					break;
				case "4DWideSpanOld":
				case "4DWideSpan":
					newCarriage.Shelving = "4D";
					break;
				case "GreenRak":
					newCarriage.Shelving = "GR";
					break;
			}
			foreach (Section section in Carriage().Sections)
			{
				// One height per section, in section order.
				newCarriage.Sections.Add(section.Height);
			}
			GenericSystem genericSystem = Carriage().System as GenericSystem;
			if (genericSystem == null)
			{
				return newCarriage;
			}
			if (genericSystem.LozierShelving)
			{
				newCarriage.Shelving = "L";
			}
			return newCarriage;
		}

		protected virtual string GetCarriageCode()
		{
			if (Carriage().IsMobile)
			{
				return "ME";
			}
			return "FX";
		}

		/// <summary>
		/// Returns 0 here; derived calculators can override it to pass another motor code to the
		/// summary line.
		/// </summary>
		protected virtual int GetMotorsCode()
		{
			return 0;
		}

		protected bool HasDualAccess()
		{
			return Carriage().IsMobile && Carriage().System.GeneralOption.DualAccess;
		}

		protected static bool HasRatchet()
		{
			return false;
		}

		private void CalculateFixedCarriageExtra(BOM quote, NewCarriage newCarriage)
		{
			// Only fixed carriages on a system with rails get these parts.
			if (Carriage().IsMobile)
			{
				return;
			}
			IRails rails = Carriage().System as IRails;
			if (rails == null)
			{
				return;
			}
			// Two per rail, e.g. 6 for 3 rails. The D19.313.354 line adds four per material only
			// when a NewCarriage is given, e.g. 20 for 5 materials, so the old path, which passes
			// null, gets only the rail parts.
			int count = rails.GetRails().Count * 2;
			quote.AddProduct(count, Carriage().System.NewCarriage() ? "00.601.577.02" : "00.601.577.01", "", Carriage().System.GetCarriageColor(), Tortatia.MoMoney.Material.MaterialEnum.Normal);
			if (newCarriage != null)
			{
				quote.AddProduct(newCarriage.Materials.Count * 4, "D19.313.354", "", Carriage().System.GetCarriageColor(), Tortatia.MoMoney.Material.MaterialEnum.Normal);
			}
		}

		private void CalculateWheels(BOM quote, NewCarriage newCarriage, GenericSystem system, string prefix)
		{
			// With custom rails, the count comes from the system's rail list instead of the built
			// carriage; a count of zero adds nothing.
			int wheelsCount = system.CustomRails ? system.Rails.Count : newCarriage.GetWheelsCount();
			if (wheelsCount == 0)
			{
				return;
			}
			CalculateWheels(quote, prefix, wheelsCount, newCarriage.Width);
		}

		private void CalculateWheels(BOM quote, string prefix, int railsCount, float carriageWidth)
		{
			if (railsCount == 0)
			{
				return;
			}
			string carriageColor = Carriage().System.GetCarriageColor();
			// The width is padded to two digits: prefix MC.WHEEL with width 8 gives MC.WHEEL.08,
			// and with width 24 gives MC.WHEEL.24.
			quote.AddProduct(railsCount, string.Format("{0}.{1:00}", prefix, carriageWidth), "", carriageColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private static string GetSectionLengthText(float value)
		{
			return MeasureService.GetFixedMeasureString(value);
		}
	}
}
