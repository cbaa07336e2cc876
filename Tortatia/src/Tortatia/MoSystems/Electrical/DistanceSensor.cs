/*
 * Adds the distance-sensor product to a bill of materials and draws two sensor outlines with a
 * circled callout on a side elevation. Calculate and DrawElevationSide are independent entry
 * points, and DrawSensorSide is the shape helper that the elevation drawing uses.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using System.Drawing;
using Utils;
using Utils.Core;

using MD = MoDraw;
using Color = System.Drawing.Color;

namespace Tortatia.MoSystems.Electrical
{
    public class DistanceSensor
    {
        public const string LABEL = "DISTANCESENSOR";        

        /// <summary>
        /// Builds a mobile system from the given system and appends the sensor product to the bill
        /// under the ELECTRICAL group, tagged with LABEL.
        /// </summary>
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            BOM.Append((MD.Product)Tortatia.Electrical.DistanceSensor.Create(system.CreateMobileSystem()), "ELECTRICAL", LABEL);
        }

        public static void DrawElevationSide(IGraphics2D G, Section section, float x, float y, float width, float height)
        {
            // Save and Restore bracket the translation so that the caller's transform is unchanged
            // after drawing.
            G.Save();

            G.TranslateRotate(x, y, 0);

            // Side B places the pair near the left edge, at x = 5 and x = 9. Any other side
            // mirrors them from the right edge, each sensor being 4 wide, so a width of 100 puts
            // them at x = 91 and x = 87.
            if (section.Carriage.System.ElevationSide == BaseSystem.SideEnum.SIDE_B)
            {
                DrawSensorSide(G, 5, height);
                DrawSensorSide(G, 9, height);                
                DrawingHelper.DrawCircledComment(G, 6, height + 1.5f, -2, 5, "INFRARED DISTANCE SENSOR");
            }
            else
            {
                DrawSensorSide(G, width - 5 - 4, height);
                DrawSensorSide(G, width - 9 - 4, height);

                DrawingHelper.DrawCircledComment(G, width - 6, height + 1.5f, 2f, 5f, "INFRARED DISTANCE SENSOR");
            }

            G.Restore();
        }

        /// <summary>
        /// Draws a 4 by 1.5 box and a 1 by 0.5 box inset 1.5 across and 0.5 down, both drawn in
        /// black and white.
        /// </summary>
        private static void DrawSensorSide(IGraphics2D G, float X, float Y)
        {
            G.DrawRectangle(X, Y, 4d, 1.5d, Color.Black, Color.White);
            G.DrawRectangle(X + 1.5f, Y + .5f, 1, .5, Color.Black, Color.White);
        }
    }
}
