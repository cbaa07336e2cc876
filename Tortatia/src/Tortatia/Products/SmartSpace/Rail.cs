/*
 * Base floor rail with a length, a position, an anti-tip flag and a link to its modular floor.
 * Draw paints a black bar 0.5 wide along the rail. In the "Plywood" view it also marks and labels
 * each piece returned by GetSubLengths, which subclasses override to change how the rail is cut.
 * Render extrudes a channel profile along Length.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Utilities;
using MoDraw;
using System.Collections.Generic;

namespace Tortatia.Products.SmartSpace
{
    public class Rail : Product
    {
        public bool HasAntiTip { get; set; }
        public double Length { get; set; }
        public ModularFloor ModularFloor { get; set; }
        public double Position { get; set; }

        /// <summary>
        /// Builds a plain Rail with ModularFloor unset, so GetSubLengths uses the base 12/48 split.
        /// </summary>
        public static Rail Create(double position, double length, bool antitip)
        {
            return new Rail() { Position = position, Length = length, HasAntiTip = antitip };
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetBackColor(Color.Black);
            drawer.DrawFillRectangle(0, -.25, Length, .5);

            if (drawer.GetView() == "Plywood")
            {
                DrawPlywood(drawer);
            }

            drawer.Restore();
        }
        /// <summary>
        /// Splits Length through Utility.SubLengths with 12 and 48 as the bounds. The plywood
        /// labels come from this list.
        /// </summary>
        public virtual List<double> GetSubLengths()
        {
            return Utility.SubLengths(Length, 12, 48);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // The 90/0/90 rotation turns the 2D profile below so that the extrusion runs along the
            // rail for Length.
            drawer.SetOrigin(Location.X, Location.Y, Location.Z, 90, 0, 90);
            drawer.SetColor(Color.LightGray);
            // The profile is 2.5 wide and 0.75 tall, with a 0.1 base and 0.25-thick walls.
            drawer.DrawExtrusion(new Point[]
                                 {
                                     new Point(-1.25, 0.75),
                                     new Point(-1.25, 0),
                                     new Point(1.25, 0),
                                     new Point(1.25, 0.75),
                                     new Point(1, 0.75),
                                     new Point(1, 0.1),
                                     new Point(-1, 0.1),
                                     new Point(-1, 0.75)
                                 }, Length);
            drawer.Restore();
        }

        /// <summary>
        /// Runs after Place, inside Draw's Save/Restore. For each piece it draws a tick at the
        /// start, a label at the midpoint and, after translating by the piece length, a tick at the
        /// end. For pieces 48 and 48 this gives ticks at 0, 48, 48 and 96 and labels at 24 and 72.
        /// </summary>
        private void DrawPlywood(IDrawer drawer)
        {
            foreach (var subLength in GetSubLengths())
            {
                var label = "RAIL " + Measure.FormatInches(subLength);
                if (HasAntiTip)
                {
                    label += " + A/T";
                }

                drawer.FillRectangle(-0.5, -2, 1, 4);
                drawer.DrawLegend(subLength / 2, 0, label);
                drawer.Translate(subLength, 0);
                drawer.FillRectangle(-0.5, -2, 1, 4);
            }
        }
    }
}
