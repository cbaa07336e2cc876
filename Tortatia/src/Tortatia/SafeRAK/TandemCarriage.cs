/*
 * Adapts a carriage for tandem use: sections get an EmptyProduct rod and no motor, and trolleys
 * become the tandem type without motors. An optional flue spacer band of width FlueSpacer sits in
 * front of the carriage. Draw and Render place the spacers at the carriage origin and shift
 * everything else by FlueSpacer. CalculateBumpers quotes the bumpers and then the spacers.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Color = MoDraw.Color;

namespace Tortatia.SafeRAK
{
    public class TandemCarriage : Carriage
    {
        /// <summary>
        /// Width of the spacer band; 0 quotes no spacers, and drawing then adds no offset.
        /// </summary>
        public double FlueSpacer;

        public override void Configure()
        {
            // base.Configure runs first, and the loop then sets Rod and HasMotor on every section
            // in Sections.
            base.Configure();

            foreach (Section section in Sections)
            {
                // An EmptyProduct instead of null gives Section's calls to Rod.Draw, Rod.Render
                // and Rod.Calculate an object to act on.
                section.Rod = new EmptyProduct();
                section.HasMotor = false;
            }
        }

        protected override void ConfigureTrolleys()
        {
            base.ConfigureTrolleys();

            foreach (Trolley trolley in Trolleys)
            {
                trolley.TrolleyType = Trolley.TrolleyTypeEnum.Tandem;
                trolley.HasMotor = false;
            }
        }

        protected override void CalculateBumpers(Quote quote)
        {
            quote.Paint("", () =>
            {
                quote.AddProduct(2, "SR32.110.003");
                quote.AddProduct(2, "SR32.110.002");
                // CarriageWidth2 is read with .Value and formatted as 00.000, so 36 gives
                // SR32.444.36.000.
                quote.AddProduct(2, "SR32.444.{0:00.000}", CarriageWidth2.Value);
            });

            calculateFlueSpacer(quote);
        }

        private void calculateFlueSpacer(Quote quote)
        {
            if (FlueSpacer == 0)
            {
                return;
            }

            int quantity = Sections.Count + 1;
            double spacerWidth = FlueSpacer - 0.25;
            quote.Paint("", () =>
            {
                quote.AddProduct(quantity, "SR32.306.{0:00.000}", spacerWidth);
                quote.AddProduct(quantity, "SR32.501.XXX");
            });
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);
            DrawFlueSpacers(drawer);
            // The spacers are drawn before this shift, so they cover x 0 to FlueSpacer and the
            // bumpers, trolleys and sections start after them.
            drawer.Translate(FlueSpacer, 0);
            DrawFrontRearBumpers(drawer);
            DrawTrolleys(drawer);
            DrawSections(drawer);

            drawer.Restore();
        }

        protected void DrawFlueSpacers(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);
            foreach (Trolley trolley in Trolleys)
            {
                // Each spacer is 2 deep and centred on its trolley's Y.
                drawer.DrawFillRectangle(0, trolley.Rectangle.Y - 1, FlueSpacer, 2);
            }
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Rectangle.X, 0, 0);
            RenderFlueSpacers(drawer);
            drawer.Translate(FlueSpacer, 0, 0);
            RenderSections(drawer);
            RenderTrolleys(drawer);
            RenderFrontBumpers(drawer);
            drawer.Restore();
        }

        private void RenderFlueSpacers(IDrawer3D drawer)
        {
            drawer.Save();
            foreach (Trolley trolley in Trolleys)
            {
                // In 3D, each spacer is 2.75 deep, centred on the trolley's Y, and spans z 2 to 4.
                drawer.DrawCube(0, trolley.Rectangle.Y - 1.375, 2, FlueSpacer, 2.75, 2);
            }
            drawer.Restore();
        }
    }
}
