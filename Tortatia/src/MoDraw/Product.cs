/*
 * Base class for placeable products: it holds position, orientation and footprint, and offers
 * empty virtual hooks for quoting, configuring, drawing, editing and validation that subclasses
 * override. The Place methods move a drawer to the product's location before drawing. They set a
 * 3D origin, a front elevation from X and Z, or a plan view from X and Y rotated by Orientation.Z.
 */
using System.Collections.Generic;
using Tortatia.MoDesigner.Helpers;
using Foundation.Drawing;
using Foundation.Drawing3D;
using IDrawer = Foundation.Drawing3D.IDrawer3D;

namespace MoDraw {
    public class Product {
        public Point Location;

        public Orientation Orientation;

        public Rectangle Rectangle;

        public double Rotation;

        /// <summary>
        /// Defaults to the footprint and subclasses may return another area, but Select still tests
        /// Rectangle, not Zone.
        /// </summary>
        public virtual Rectangle Zone => Rectangle;

        public virtual void Calculate(Quote quote) {
        }

        public virtual void Calculate(Tortatia.MoMoney.BOM quote)
        {
        }

        public virtual void Configure() {
        }

        public virtual void CreateDefault() {
        }

        public virtual void Draw(Foundation.Drawing.IDrawer drawer) {
        }

        public virtual void DrawFront(Foundation.Drawing.IDrawer drawer) {
        }

        public virtual void DrawSide(Foundation.Drawing.IDrawer drawer) {
        }

        public virtual bool Edit() {
            return false;
        }

        public static string Format(string format, params object[] args) {
            return ProductHelper.Format(format, args);
        }

        public virtual List<Command> GetCommands() {
            return new List<Command>();
        }

        public void Place(IDrawer drawer) {
            drawer.SetOrigin(Location.X, Location.Y, Location.Z, Orientation.X, Orientation.Y, Orientation.Z);
        }

        /// <summary>
        /// Front elevation: horizontal is X and vertical is Z. Only an orientation of exactly 180.0
        /// mirrors the view; values such as -180 or 540 leave it unmirrored.
        /// </summary>
        public void PlaceFront(Foundation.Drawing.IDrawer drawer) {
            drawer.Translate(Location.X, Location.Z);

            if (Orientation.Z == 180.0) {
                drawer.Scale(-1, 1);
            }
        }


        /// <summary>
        /// Same transform as Place(Foundation.Drawing.IDrawer): translate to X,Y first, then rotate
        /// by Orientation.Z.
        /// </summary>
        public void PlaceLayout(Foundation.Drawing.IDrawer drawer) {
            drawer.Translate(Location.X, Location.Y);
            drawer.Rotate(Orientation.Z);
        }

        public void Place(Foundation.Drawing.IDrawer drawer) {
            drawer.Translate(Location.X, Location.Y);
            drawer.Rotate(Orientation.Z);
        }

        public virtual void Render(IDrawer drawer) {
        }

        /// <summary>
        /// Hit test against Rectangle with single-precision edges, as described at
        /// Rectangle.Contains.
        /// </summary>
        public virtual bool Select(double x, double y) {
            return Rectangle.Contains(x, y);
        }

        public virtual void Validate(Validation validation) {
        }

        public virtual bool Wizard() {
            return false;
        }
    }
}
