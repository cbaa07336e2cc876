/*
 * Properties panel for the bud cart: it lets the user pick the number of drying pans and set a
 * system count. The constructor loads the current values and then fills the pan choices. Save
 * writes them back to the system. A carriage length view is created with a before-update check
 * that warns and truncates an out-of-range length.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Foundation;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.BudCart
{
	public class BudCartView : Foundation.Windows.View
	{
		CarriageLengthView CarriageLength { get; }
		BudCartSystem BudCartSystem { get; }
		
		DataView<int> DryingPans { get; }
		Foundation.Windows.TextBox SystemCount { get; set; }
		/// <summary>
		/// Load runs before InitializeChoices, so the current pan count is set before the choice
		/// list is filled.
		/// </summary>
		public BudCartView(BudCartSystem system)
		{
			BudCartSystem = system;
			CarriageLength = new CarriageLengthView { BeforeUpdate = BeforeUpdate };
			DryingPans = new DataView<int> { Title = "Drying Pans" };
			SystemCount = new Foundation.Windows.TextBox();

			Load();

			InitializeChoices();
		}

		/// <summary>
		/// Builds a two-row layout: the drying pan label and combo box fill the upper row, and a 36
		/// high row below holds the system count box in a fixed 80 wide column.
		/// </summary>
		public override Foundation.Windows.Control CreateControl()
		{
			TableLayout panel = new TableLayout();
			panel.SetColumnRow(2, 2);
			panel.Add(DryingPans.CreateLabel(), 0, 0);
			panel.Add(DryingPans.CreateComboBox(), 1, 0);

			TableLayout tableLayout = new TableLayout();
			tableLayout.SetColumnRow(3, 1);
			tableLayout.SetRowPercent(0, 100);
			tableLayout.SetColumnAutoSize(0);
			tableLayout.SetColumnFixe(1, 80);
			tableLayout.SetColumnPercent(2, 100);
			tableLayout.Add(new Foundation.Windows.Label("System Count : "), 0, 0);
			tableLayout.Add(SystemCount, 1, 0);

			TableLayout control = new TableLayout { Padding = 0 };
			control.SetColumnRow(1, 2);
			control.SetRowPercent(0, 100);
			control.SetRowFixe(1, 36);
			control.Add(panel, 0, 0);
			control.Add(tableLayout, 0, 1);
			return control;
		}

		/// <summary>
		/// Stores the pan count as the default tiers and calls Initialize, then applies the system
		/// count only when the text parses as an integer; other text leaves the count unchanged.
		/// </summary>
		public void Save()
		{
			BudCartSystem.DefaultOption.Tiers = DryingPans.Value;
			BudCartSystem.Initialize();

			int value;
			var isSystemCount = int.TryParse(SystemCount.Text, out value);
			if (isSystemCount)
				BudCartSystem.SystemRef.SetCount(value);
		}

		/// <summary>
		/// Returns early when the client has unlimited carriage length or the length is within
		/// range; otherwise it shows an error with the range and truncates the length into it.
		/// </summary>
		void BeforeUpdate()
		{
			if (MoClientAccess.HasUnlimitedCarriageLength())
			{
				return;
			}

			VRange validRange = new VRange(0f, float.MaxValue);
			CarriageLength length = CarriageLength.GetCarriageLength();
			if (validRange.IsBetween(length.Length))
			{
				return;
			}

			string title = Globalization.GetText("Error");
			string format = Globalization.GetText("Valid carriage length are ({0} to {1})");
			string minimum = Measure.Format(validRange.Minimum);
			string maximum = Measure.Format(validRange.Maximum);
			MessageBox.Show(string.Format(format, minimum, maximum), title, MessageBoxButtons.OK, MessageBoxIcon.Hand);

			length.Truncate(validRange.Minimum, validRange.Maximum);
			CarriageLength.SetCarriageLength(length);
		}

		private void Load()
		{
			DryingPans.Value = BudCartSystem.DefaultOption.Tiers;
			SystemCount.Text = string.Format("{0}", BudCartSystem.SystemRef.GetCount());
		}

		/// <summary>
		/// Labels a count: 0 is "No Drying Pans", 1 is singular, and any other value uses the
		/// plural form with the number.
		/// </summary>
		static IChoice GetDryingPanChoices(int value)
		{
			switch (value)
			{
				case 0:
					return new Choice(0, "No Drying Pans");
				case 1:
					return new Choice(1, "1 Drying Pan");
				default:
					return new Choice(value, string.Format("{0} Drying Pans", value));
			}
		}

		IList<IChoice> GetDryingPans()
		{
			return GetDryingPans(DryingPan.AvailableSpots);
		}

		/// <summary>
		/// Offers every count from 0 up to max inclusive, so the 19 available spots give 20
		/// choices.
		/// </summary>
		static IList<IChoice> GetDryingPans(int max)
		{
			var tiers = new List<IChoice>();

			for (int count = 0; count <= max; count++)
			{
				tiers.Add(GetDryingPanChoices(count));
			}
			return tiers;
		}

		void InitializeChoices()
		{
			DryingPans.SetChoices(this.GetDryingPans());
		}
	}
}
