/*
 * Describes one SafeAisle panel and adds its product codes to a BOM. With NewCarriage set, the
 * Hinged and Mobile flags choose one of four full-height panel codes, and HasWood adds wood panels
 * per sub-panel. Otherwise each sub-panel is priced by the old-carriage rules. Fixed panels also
 * get one cap part. A panel taller than 113 is split into a 96 bottom and a non-mobile top made
 * from clones, so the panel itself is never modified.
 */
using System.Collections.Generic;

namespace Tortatia.MoSystems.SafeAisle {
	public class SafeAislePanel {
		public bool NewCarriage { get; set; }
		public bool Mobile { get; set; }
		public bool Master { get; set; }
		public bool Hinged { get; set; }
		public bool Textured { get; set; }
		public bool HasWood { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double Depth { get; set; }
		public string Color { get; set; }

		public void Calculate(Tortatia.MoMoney.BOM quote) {
			if (NewCarriage) {
				CalculateNewCarriage(quote);
			}
			else {
				// Each sub-panel is priced separately, so a 120 panel yields a 96 piece and a 24
				// piece.
				foreach (SafeAislePanel Panel in GetSubPanels()) {
					Panel.CalculateOldCarriage(quote);
				}
			}
			// Added once per fixed panel, on both the new and old carriage paths.
			if (!Mobile) {
				quote.AddProduct(1, "ECNT.001.CAP", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			}
		}

		private void CalculateOldCarriage(Tortatia.MoMoney.BOM quote) {
			if (Mobile) {
				// Only mobile panels carry the M or S marker, depending on Master.
				string Master = this.Master ? "M" : "S";
				string PanelName = Tortatia.MoMoney.BOM.Format("PEA{0}KQ/{1:8TH}.{2:000}", Master, Width, Height);
				quote.AddProduct(1, PanelName, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
				return;
			}
			string PanelName2 = Tortatia.MoMoney.BOM.Format("PEAF/{0:8TH}.{1:000}", Width, Height);
			quote.AddProduct(1, PanelName2, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateNewCarriage(Tortatia.MoMoney.BOM quote) {
			if (Hinged)
				CalculateNewCarriageHinged(quote);
			else
				CalculateNewCarriageDefault(quote);
		}

		private void CalculateNewCarriageDefault(Tortatia.MoMoney.BOM quote) {
			if (Mobile)
				CalculateNewCarriageDefaultMobile(quote);
			else
				CalculateNewCarriageDefaultFixe(quote);
		}

		private void CalculateNewCarriageDefaultMobile(Tortatia.MoMoney.BOM quote) {
			string wood = HasWood ? "W" : "";
			// The main panel uses the full height, while wood panels use the sub-panels. With
			// height 120, this gives one 120 panel plus wood panels of 96 and 24.
			string PanelName = Tortatia.MoMoney.BOM.Format("MPEK4PL{0:8TH}.{1:0000_8TH}.01{2}A", Width, Height, wood);
			quote.AddProduct(1, PanelName, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
			if (HasWood) {
				foreach (SafeAislePanel panel in GetSubPanels()) {
					panel.CalculateNewCarriageWoodPanel(quote);
				}
			}
		}

		private void CalculateNewCarriageDefaultFixe(Tortatia.MoMoney.BOM quote) {
			string wood = HasWood ? "W" : "";
			string PanelName = Tortatia.MoMoney.BOM.Format("MPEN4PL{0:8TH}.{1:0000_8TH}.01{2}A", Width, Height, wood);
			quote.AddProduct(1, PanelName, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
			if (HasWood) {
				foreach (SafeAislePanel panel in GetSubPanels()) {
					panel.CalculateNewCarriageWoodPanel(quote);
				}
			}
		}

		private void CalculateNewCarriageHinged(Tortatia.MoMoney.BOM quote) {
			if (Mobile)
				CalculateNewCarriageHingedMobile(quote);
			else
				CalculateNewCarriageHingedFixe(quote);
		}

		private void CalculateNewCarriageHingedMobile(Tortatia.MoMoney.BOM quote) {
			string wood = HasWood ? "W" : "";
			string PanelName = Tortatia.MoMoney.BOM.Format("MPEHK4PL{0:8TH}.{1:0000_8TH}.01{2}A", Width, Height, wood);
			quote.AddProduct(1, PanelName, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
			if (HasWood) {
				foreach (SafeAislePanel panel in GetSubPanels()) {
					panel.CalculateNewCarriageWoodPanel(quote);
				}
			}
		}

		private void CalculateNewCarriageHingedFixe(Tortatia.MoMoney.BOM quote) {
			string wood = HasWood ? "W" : "";
			string PanelName = Tortatia.MoMoney.BOM.Format("MPEHN4PL{0:8TH}.{1:0000_8TH}.01{2}A", Width, Height, wood);
			quote.AddProduct(1, PanelName, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);

			if (HasWood) {
				foreach (SafeAislePanel panel in GetSubPanels()) {
					panel.CalculateNewCarriageWoodPanel(quote);
				}
			}
		}

		private void CalculateNewCarriageWoodPanel(Tortatia.MoMoney.BOM quote) {
			// The client-level NoWoodPanels flag suppresses every wood panel, while the main panel
			// is still added.
			if (MoClient.MoClientAccess.NoWoodPanels) {
				return;
			}
			// The top sub-panel of a split has Mobile cleared, so it always takes "FX" even on a
			// mobile panel.
			string loc = Mobile ? "EK4" : "FX";
			string PanelName = Tortatia.MoMoney.BOM.Format("MPW{0}LB.{1:8TH}.{2:0000_8TH}", loc, Width, Height);
			quote.AddProduct(1, PanelName, "PANN", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// Lazily yields clones. With height 120, the bottom clone keeps every flag at height 96,
		/// and the top clone is non-mobile at height 24. A height of 113 or less yields one
		/// unchanged clone.
		/// </summary>
		private IEnumerable<SafeAislePanel> GetSubPanels() {
			if (Height > 113) {
				yield return Clone().Transform(bottomPanel => {
					bottomPanel.Height = 96;
				});
				yield return Clone().Transform(topPanel => {
					topPanel.Mobile = false;
					topPanel.Height = Height - 96;
				});
				yield break;
			}
			yield return Clone();
			yield break;
		}

		/// <summary>
		/// Applies the action to this same instance and returns it, so GetSubPanels can adjust a
		/// fresh clone inline.
		/// </summary>
		private SafeAislePanel Transform(System.Action<SafeAislePanel> action) {
			action?.Invoke(this);
			return this;
		}

		/// <summary>
		/// Copies all ten properties. A property left out here would fall back to its default on
		/// sub-panels.
		/// </summary>
		private SafeAislePanel Clone() {
			return new SafeAislePanel() {
				NewCarriage = NewCarriage,
				Mobile = Mobile,
				Master = Master,
				Hinged = Hinged,
				Textured = Textured,
				HasWood = HasWood,
				Width = Width,
				Height = Height,
				Depth = Depth,
				Color = Color,
			};
		}
	}
}
