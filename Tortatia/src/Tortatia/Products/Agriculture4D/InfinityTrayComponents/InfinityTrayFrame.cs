/*
 * Splits a frame of a given Height into either one standard frame, or a standard frame with an
 * extension stacked on top of it. Every Calculate, Render and 2D view is passed on to those
 * pieces. GetFrames builds new pieces on every call, so the quote and the views match only while
 * Width, Height and Color stay unchanged between calls. Each 2D view first translates by the
 * frame's Location in its own plane and then delegates.
 */
using System.Collections.Generic;
using MoDraw;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
    public class InfinityTrayFrame : Product
    {
        public double Width { get; set; }
        public double Height { get; set; }

        public string Color { get; set; }

        public IEnumerable<InfinityTrayFrameStandard> GetFrames()
        {
            // Up to 120 a single frame is used; above that the standard frame is 96 when Height is
            // below 156 and 120 otherwise, and the extension takes the rest, for example 144 gives
            // 96 + 48, 156 gives 120 + 36, and 168 gives 120 + 48.
            if (Height > 120)
            {
                var heightStandard = (Height < 156) ? 96 : 120;
                var heightExtension = (Height - heightStandard);

                var frameStandard = new InfinityTrayFrameStandard()
                {
                    Location = new Point(0, 0, 0),
                    Width = Width,
                    Height = heightStandard,
                    Color = Color
                };

                var frameExtension = new InfinityTrayFrameExtension()
                {
                    Location = new Point(0, 0, frameStandard.FullHeight),
                    Width = Width,
                    Height = heightExtension,
                    Color = Color
                };

                yield return frameStandard;
                yield return frameExtension;
            }
            else
            {
                // Location is left at its default here, unlike the stacked case.
                yield return new InfinityTrayFrameStandard()
                {
                    Width = Width,
                    Height = Height,
                    Color = Color
                };
            }
        }

        public override void Calculate(MoMoney.BOM quote)
        {
            foreach (var item in GetFrames())
            {
                item.Calculate(quote);
            }
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var item in GetFrames())
            {
                item.Render(drawer);
            }
            drawer.Restore();
        }

        public override void Draw(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            // Only the top view applies Orientation.Z; the front and side views translate without
            // rotating.
            drawer.Rotate(Orientation.Z);
            foreach (var item in GetFrames())
            {
                item.Draw(drawer);
            }
            drawer.Restore();
        }

        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            foreach (var item in GetFrames())
            {
                item.DrawFront(drawer);
            }
            drawer.Restore();
        }

        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.Y, Location.Z);
            foreach (var item in GetFrames())
            {
                item.DrawSide(drawer);
            }
            drawer.Restore();
        }
    }
}
