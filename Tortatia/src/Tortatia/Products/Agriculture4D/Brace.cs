/*
 * Models a diagonal brace between two uprights as a slanted band 1 thick, drawn filled in the
 * front view and extruded by Depth in 3D. Angle picks which way it rises.
 */
using System.Collections.Generic;
using System.Linq;

using Utils.Core;

using MoDraw;
using Foundation.Drawing;

namespace Tortatia.Products.Agriculture4D {
    public class Brace : Product
    {
        public enum AngleEnum { Left, Right }

        public const double Depth = 1.156;
        public const double CrossBarHeight = 1.266;

        public double Width { get; set; }
        public double Height { get; set; }
        public AngleEnum Angle { get; set; }

        private double GetAngle(double width) {
            return MathService.GetRotation(width, Height);
        }

        private double GetLength(double width) {
            return MathService.GetDistance(width, Height);
        }

        /// <summary>
        /// The span leaves out both uprights (Width - 2 × Upright.Width). Left rises from
        /// bottom-left to top-right and Right from bottom-right to top-left; each is a
        /// parallelogram whose top edge is 1 above its bottom edge.
        /// </summary>
        private IEnumerable<Point> GetPoints() {
            double width = Width - (Upright.Width * 2);
            var offset = 1;
            switch (Angle) {
                case AngleEnum.Left:
                    yield return new Point(0, 0.0);
                    yield return new Point(width, Height);
                    yield return new Point(width, Height + offset);
                    yield return new Point(0, 0 + offset);
                    break;
                case AngleEnum.Right:
                    yield return new Point(width, 0.0);
                    yield return new Point(width, 0 + offset);
                    yield return new Point(0, Height + offset);
                    yield return new Point(0, Height );
                    break;
            }
        }
        public override void DrawFront(IDrawer drawer) {
            drawer.Save();
            PlaceFront(drawer);
            // Shifts past the first upright, matching the span GetPoints leaves out.
            drawer.Translate(Upright.Width, 0);
            drawer.DrawFillPath(GetPoints().ToArray());
            drawer.Restore();
        }
        public override void Render(Foundation.Drawing3D.IDrawer3D drawer) {
            drawer.Save();
            Place(drawer);
            // 0.578 is half of Depth; the 90 turn about X stands the front-view profile upright
            // before it is extruded by Depth.
            drawer.Translate(Upright.Width, 0.578, 0.0);
            drawer.Rotate(90.0, 1.0, 0.0, 0.0);
            drawer.DrawExtrusion(GetPoints().ToArray(), Depth);
            drawer.Restore();
        }

    }
}
