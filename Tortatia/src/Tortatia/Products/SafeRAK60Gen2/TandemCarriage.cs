/*
 * Adapts Carriage for a tandem carriage. After the base configuration, it replaces each section's
 * rod with an EmptyProduct, clears the motor flags and marks every trolley as the Tandem type. It
 * adds its own bumper parts, plus flue spacer parts when FlueSpacer is non-zero. In both 2D and 3D
 * it draws the spacers at the carriage origin and then shifts the rest of the carriage by
 * FlueSpacer.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
	public class TandemCarriage : Carriage {
		/// <summary>
		/// Spacer width, drawn before the carriage body; a value of zero adds no spacer parts.
		/// </summary>
		public double FlueSpacer;

		public override void Configure() {
			// Runs after base.Configure, so these values override whatever the base assigned, and
			// the EmptyProduct keeps Section's calls on Rod from hitting null.
			base.Configure();
			foreach (Section section in this.Sections) {
				section.Rod = new EmptyProduct();
				section.HasMotor = false;
			}
		}

		protected override void ConfigureTrolleys() {
			base.ConfigureTrolleys();
			foreach (Trolley trolley in this.Trolleys) {
				trolley.TrolleyType = Trolley.TrolleyTypeEnum.Tandem;
				trolley.HasMotor = false;
			}
		}

		protected override void CalculateBumpers(Quote quote) {
			quote.AddProduct(1, "B42.324.002/002");


			quote.Paint("", ()=>{
				quote.AddProduct(2, "SR60.141.001");
				quote.AddProduct(2, "SR60.140.001");
				// CarriageWidth2's value fills the code as two integer and three decimal digits.
				quote.AddProduct(2, "SR60.445.{0:00.000}", CarriageWidth2.Value);
			});

			calculateFlueSpacer(quote);
		}

		private void calculateFlueSpacer(Quote quote) {
			if (FlueSpacer == 0)
				return;

			int count = Sections.Count + 1;
			double spacerLength = FlueSpacer - 0.25;
			quote.Paint("", () => {
				quote.AddProduct(count, "SR60.361.{0:00.000}", spacerLength);
				quote.AddProduct(count, "SR32.501.XXX");
			});
		}

		public override void Draw(IDrawer drawer) {
			drawer.Save();
			drawer.Translate(this.Rectangle.X, this.Rectangle.Y);
			DrawFlueSpacers(drawer);
			// The spacers use the unshifted origin, and everything drawn after this is FlueSpacer
			// further right.
			drawer.Translate(this.FlueSpacer, 0);
			DrawFrontRearBumpers(drawer);
			DrawTrolleys(drawer);
			DrawSections(drawer);
			drawer.Restore();
		}

		protected void DrawFlueSpacers(IDrawer drawer) {
			drawer.Save();
			drawer.SetColor(Color.Black);
			drawer.SetBackColor(Color.White);
			foreach (Trolley trolley in this.Trolleys) {
				// Draws a bar 2 high, centered on each trolley's Y.
				drawer.DrawFillRectangle(0, (trolley.Rectangle.Y - 1), FlueSpacer, 2);
			}
			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer) {
			drawer.Save();
			drawer.Translate(this.Rectangle.X, 0, 0);
			RenderFlueSpacers(drawer);
			drawer.Translate(this.FlueSpacer, 0, 0);
			RenderSections(drawer);
			RenderTrolleys(drawer);
			RenderFrontBumpers(drawer);
			drawer.Restore();
		}

		private void RenderFlueSpacers(IDrawer3D drawer) {
			drawer.Save();
			foreach (Trolley trolley in this.Trolleys) {
				drawer.DrawCube(0.0, (trolley.Rectangle.Y - 1.375), 2.0, this.FlueSpacer, 2.75, 2.0);
			}
			drawer.Restore();
		}
	}
}
