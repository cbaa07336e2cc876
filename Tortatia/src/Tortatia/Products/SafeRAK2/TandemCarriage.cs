/*
 * A carriage variant without drive. It clears the motors and rods on its sections and trolleys,
 * prices its own bumpers, and adds flue spacers when FlueSpacer is nonzero. FlueSpacer also shifts
 * the drawn and rendered carriage along x by its width, which leaves room for a spacer bar at each
 * trolley.
 */
using MoDraw;
using Foundation.Drawing3D;
using IDrawer = Foundation.Drawing.IDrawer;

namespace Tortatia.Products.SafeRAK2
{
    public class TandemCarriage : Carriage
    {
        public double FlueSpacer;

        public override void Configure()
        {
            // This runs first, so the values set in the loop below are the ones left on each
            // section.
            base.Configure();

            foreach (var section in this.Sections)
            {
                // EmptyProduct gives the Draw, Render and Calculate paths in Section a Rod they
                // can call.
                section.Rod = new EmptyProduct();
                section.HasMotor = false;
            }
        }

        protected override void ConfigureTrolleys()
        {
            base.ConfigureTrolleys();

            foreach (var trolley in Trolleys)
            {
                trolley.TrolleyType = Trolley.TrolleyTypeEnum.Tandem;
                trolley.HasMotor = false;
            }
        }

        protected override void CalculateBumpers(Quote quote)
        {
            quote.AddProduct(1, "B42.324.002/002");

            quote.Paint("", () =>
            {
                quote.AddProduct(2, "SR32.110.003");    // Support, side
                quote.AddProduct(2, "SR32.110.002");    // Support, bottom
                quote.AddProduct(2, "SR32.444.{0:00.000}", CarriageWidth2.Value);
            });

            this.calculateFlueSpacer(quote);
        }


        private void calculateFlueSpacer(Quote quote)
        {
            // A FlueSpacer of zero means no spacer parts are added.
            if(FlueSpacer == 0)
                return;

            // There is one spacer per section boundary: 3 sections need 4 spacers. Each spacer is
            // FlueSpacer - 0.25 wide, for example 5.75 for a spacer of 6.
            int quantity = Sections.Count + 1;
            double width = FlueSpacer - 0.25;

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
            this.DrawFlueSpacers(drawer);
            // The spacers are drawn at the carriage origin; everything drawn after this line is
            // shifted by FlueSpacer.
            drawer.Translate(FlueSpacer, 0);
            this.DrawFrontRearBumpers(drawer);
            this.DrawTrolleys(drawer);
            this.DrawSections(drawer);
            drawer.Restore();
        }

        protected void DrawFlueSpacers(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);

            foreach (var trolley in Trolleys)
            {
                drawer.DrawFillRectangle(0, trolley.Rectangle.Y - 1, this.FlueSpacer, 2);
            }

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Rectangle.X, 0d, 0);

            this.RenderFlueSpacers(drawer);

            drawer.Translate(FlueSpacer, 0, 0);

            this.RenderSections(drawer);
            this.RenderTrolleys(drawer);
            this.RenderFrontBumpers(drawer);
            drawer.Restore();
        }

        private void RenderFlueSpacers(IDrawer3D drawer)
        {
            drawer.Save();
            foreach (var trolley in Trolleys)
            {
                // Each block is 2.75 deep, centred on the trolley's Y, and 2 high starting 2 above
                // the floor.
                drawer.DrawCube(0, trolley.Rectangle.Y - 1.375, 2, this.FlueSpacer, 2.75, 2);
            }
            drawer.Restore();
        }
    }
}
