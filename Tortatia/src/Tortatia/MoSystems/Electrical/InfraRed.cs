/*
 * Quotes and draws infrared floor-level sensors according to the side setting in the electrical
 * options: none, one side or both sides. Calculate hands the quote to FloorLevelSecurity, built
 * from the system's mobile form and that side level. The drawing methods return early unless at
 * least one side is set.
 */
using Foundation.Canvas;
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Drawing;


namespace Tortatia.MoSystems.Electrical
{
    public class InfraRed
    {
        public const string LABEL = "INFRARED";
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            BOM.BeginQuote();

            global::MoDraw.Quote quote = BOM.GetCurrentQuote();
            FloorLevelSecurity flsVisu = FloorLevelSecurity.Create(system.CreateMobileSystem(), GetSides(system));
            // No option wrapper is opened here; the products come from
            // FloorLevelSecurity.Calculate on the open quote.
            flsVisu.Calculate(quote);

            BOM.EndQuote();
        }

        /// <summary>
        /// Draw INFRARED sensor  on shelving height
        /// </summary>
        /// <param name="G"> Graphics Device </param>
        /// <param name="x"> X position in inches</param>
        /// <param name="y"> Y position in inches</param>
        /// <param name="section"> Section descritipon</param>
        public static void DrawElevationFrontShelving(IGraphics2D G, float x, float y, Section section)
        {
            if (!HasAtLeastOneSide(section.GetSystem()))
                return;

            float w = section.Carriage.GetCarriageWidth();

            // Double-face carriages always show a sensor at the right edge, x + w, and add a
            // second one left of x only when both sides are set.
            if (section.Carriage.IsDoubleFace)
            {
                DrawSensorFront(G, x + w, y);

                // paint both sides
                if (HasTwoSides(section.GetSystem())) DrawSensorFront(G, x - 1, y);
                return;
            }

            // A single-face section whose closing side is on the right shows the sensor left of x;
            // every other closing side shows it at x + w.
            if (section.ClosingSide.Value == ClosingSide.Side.Right)
                DrawSensorFront(G, x - 1, y);
            else
                DrawSensorFront(G, x + w, y);
        }


        /// <summary>
        /// Draw INFRARED Side Elevation
        /// </summary>
        /// <param name="G"> Graphics Device </param>
        /// <param name="x"> X position in inches</param>
        /// <param name="y"> Y position in inches</param>
        /// <param name="section"> Section descritipon</param>

        public static void DrawElevationSide(IGraphics2D G, float x, float y, Section section)
        {
            if (!HasAtLeastOneSide(section.GetSystem()))
                return;

            // All drawing happens in a frame moved to (x, y), saved and restored around the whole
            // block so the translation does not carry over to later drawing.
            G.Save();
            G.TranslateRotate(x, y, 0);

            // Front sections get a black background, set before the sensor is filled.
            if (section.IsFront())
                G.SetBackGround(Color.Black);

            // On side B the 3-inch sensor sits at the start of the section; otherwise it ends at
            // the far end, offset by its 3-inch width.
            if (section.GetSystem().ElevationSide == BaseSystem.SideEnum.SIDE_B)
            {
                DrawSensorSide(G, 0, 0);
            }
            else
            {
                DrawSensorSide(G, section.Height - 3, 0);
            }

            G.SetDashMode(true);
            G.DrawLine(0, 1, section.Height, 1);
            // Dash mode is switched off again so that later lines draw solid.
            G.SetDashMode(false);

            DrawingHelper.DrawCircledComment(G, 15f, 1, 0, -6, Foundation.Globalization.GetDocumentText("INFRARED FLOOR-LEVEL SAFETY\r\nNOTE:\r\n    REQUIRED ON BOTH SIDES\r\n    FOR THE MASTER RANGE"));

            G.Restore();
        }

        /// <summary>
        /// Fills a 1 by 1.5 rectangle that ends at x, so x marks the sensor's right edge.
        /// </summary>
        private static void DrawSensorFront(IGraphics2D G, float x, float y)
        {
            G.FillRectangle(x - 1, y, 1, 1.5f);
        }

        private static void DrawSensorSide(IGraphics2D G, float x, float y)
        {
            G.FillRectangle(x, y, 3f, 1.5f);
        }
        /// <summary>
        /// Maps the infrared setting from the options to FloorLevelSecurity's side level; any
        /// unlisted value falls back to None.
        /// </summary>
        private static FloorLevelSecurity.SidesLevel GetSides(BaseSystem system)
        {
            switch (ElectricalOptionsCommand.GetElectricalOptions(system).InfraRed)
            {
                case ElectricalOptionsEx.InfraRedEnum.None:
                    return FloorLevelSecurity.SidesLevel.None;
                case ElectricalOptionsEx.InfraRedEnum.OneSide:
                    return FloorLevelSecurity.SidesLevel.One;
                case ElectricalOptionsEx.InfraRedEnum.BothSide:
                    return FloorLevelSecurity.SidesLevel.Two;
                default:
                    return FloorLevelSecurity.SidesLevel.None;
            }
        }

        private static bool HasAtLeastOneSide(BaseSystem system)
        {
            ElectricalOptionsEx.InfraRedEnum infraRedEnum = ElectricalOptionsCommand.GetElectricalOptions(system).InfraRed;
            return infraRedEnum == ElectricalOptionsEx.InfraRedEnum.OneSide || infraRedEnum == ElectricalOptionsEx.InfraRedEnum.BothSide;
        }

        private static bool HasTwoSides(BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system).InfraRed == ElectricalOptionsEx.InfraRedEnum.BothSide;
        }
    }
}
