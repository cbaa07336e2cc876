/*
 * Specialises Carriage for tandem racking. Configuration clears the motor flag on every section
 * and trolley and marks each trolley as tandem. An optional FlueSpacer gap shifts the plan drawing
 * and 3D model along x and is quoted in place of bumpers. A FlueSpacer of 0 skips quoting and
 * leaves positions unshifted.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.SafeRAK;
using IDrawer = Foundation.Drawing.IDrawer;

namespace Tortatia.Products.Dalmeto.Stationary
{
    /// <summary>
    /// Provides logic for a tandem-style stationary racking system.
    /// </summary>
    public class TandemCarriage : Carriage
    {
        /// <summary>
        /// Gap width, 0 by default.
        /// </summary>
        public double FlueSpacer = 0;

        public override void Configure()
        {
            base.Configure();

            foreach (var section in Sections)
            {
                section.HasMotor = false;
            }
        }

        protected override void ConfigureTrolleys()
        {
            // The base configuration runs first, so these settings replace whatever it assigns to
            // the trolleys.
            base.ConfigureTrolleys();

            foreach (var trolley in Trolleys)
            {
                trolley.TrolleyType = Trolley.TrolleyTypeEnum.Tandem;
                trolley.HasMotor = false;
            }
        }

        /// <summary>
        /// Replaces the base bumper calculation, so only flue spacers are quoted.
        /// </summary>
        protected override void CalculateBumpers(Quote quote)
        {
            calculateFlueSpacer(quote);
        }

        private void calculateFlueSpacer(Quote quote)
        {
            if (FlueSpacer == 0)
            {
                return;
            }

            // One spacer per section boundary, so 4 sections need 5. The width is 0.25 under the
            // gap: a 12 gap quotes 11.75, written as 11.750 by the code's format.
            int quantity = Sections.Count + 1;
            double width = FlueSpacer - .25;
            quote.Paint("", () =>
            {
                quote.AddProduct(quantity, "SR32.306.{0:00.000}", width);
                quote.AddProduct(quantity, "SR32.501.XXX");
            });
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);

            // Spacer bars are drawn at the carriage's left edge; everything after is shifted right
            // by FlueSpacer.
            DrawFlueSpacers(drawer);

            drawer.Translate(FlueSpacer, 0);

            DrawTrolleys(drawer);
            DrawSections(drawer);

            drawer.Restore();
        }

        /// <summary>
        /// Draws flue spacers, if specified.
        /// </summary>
        protected void DrawFlueSpacers(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);

            foreach (var trolley in Trolleys)
            {
                // Each bar is FlueSpacer wide and 2 tall, centred on the trolley's Y.
                drawer.DrawFillRectangle(0, trolley.Rectangle.Y - 1, FlueSpacer, 2);
            }

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Rectangle.X, 0, 0);
            drawer.Translate(FlueSpacer, 0, 0);

            RenderSections(drawer);

            drawer.Restore();
        }
    }
}
