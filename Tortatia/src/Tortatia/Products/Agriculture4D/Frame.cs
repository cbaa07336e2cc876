/*
 * Models a frame of a given Width and Height and splits it into one or two FrameStandard pieces
 * that do the real work. GetFrames decides the split. Every quoting and drawing method reruns
 * GetFrames and passes the call to each piece, so the pieces are rebuilt on each call and carry
 * this frame's Width and Color. Each view method saves the drawer state, shifts to this frame's
 * location for that view, and restores the state afterward.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class Frame : Product
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public string Color { get; set; }

        public IEnumerable<FrameStandard> GetFrames()
        {
            // Heights up to 120 need a single standard piece. Above that, a standard piece takes
            // the lower part and an extension takes the rest. Example: Height 140 gives 96 + 44,
            // and Height 180 gives 120 + 60.
            if (Height > 120)
            {
                var eight = Height < 156 ? 96 : 120;
                var four = Height - eight;

                var standard = new FrameStandard
                {
                    Location = new Point(0, 0, 0),
                    Width = Width,
                    Height = eight,
                    Color = Color
                };

                // The extension starts at the standard piece's FullHeight, which includes the
                // foot, so it sits on top of the standard piece.
                var extension = new FrameExtension
                {
                    Location = new Point(0, 0, standard.FullHeight),
                    Width = Width,
                    Height = four,
                    Color = Color
                };

                yield return standard;
                yield return extension;
            }
            else
            {
                yield return new FrameStandard { Width = Width, Height = Height, Color = Color };
            }
        }

        public override void Calculate(BOM quote)
        {
            foreach (var frame in GetFrames())
                frame.Calculate(quote);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            // The cast holds because FrameExtension derives from FrameStandard.
            foreach (FrameStandard frame in GetFrames())
                frame.Render(drawer);

            drawer.Restore();
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y);
            drawer.Rotate(Orientation.Z);

            foreach (var frame in GetFrames())
                frame.Draw(drawer);

            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Z);

            foreach (var frame in GetFrames())
                frame.DrawFront(drawer);

            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();

            // The side view uses Y rather than X as its horizontal axis.
            drawer.Translate(Location.Y, Location.Z);

            foreach (var frame in GetFrames())
                frame.DrawSide(drawer);

            drawer.Restore();
        }
    }
}
