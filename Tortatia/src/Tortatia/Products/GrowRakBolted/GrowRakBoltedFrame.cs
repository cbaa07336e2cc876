/*
 * Models a GrowRak bolted upright frame by splitting it into frame pieces. GetFrames returns one
 * standard frame for heights up to 120, or a base frame with an extension stacked on top above
 * 120. Calculate, Render and each 2D drawing method rebuild that list and pass the same call to
 * every piece. The drawing calls are wrapped in a saved and restored drawer state, offset by this
 * frame's location. Width, color, seismic zone and the preassembled flag are copied onto each
 * piece.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;


namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedFrame : global::MoDraw.Product
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Passed only to standard frames, not to an extension.
        /// </summary>
        public bool NoTieBars;

        public int SeismicZone;

        public bool IsPreassembled;

        /// <summary>
        /// This is an iterator, so each call creates new frame objects from the current property
        /// values.
        /// </summary>
        public IEnumerable<GrowRakBoltedFrameStandard> GetFrames()
        {
            if (Height > 120)
            {
                double baseHeight;
                // The base is 96 up to a height of 144 and 120 above it: 132 gives 96 + 36, and
                // 168 gives 120 + 48. A height of exactly 120 stays a single frame.
                if (Height <= 144)
                {
                    baseHeight = 96;
                }
                else
                {
                    baseHeight = 120;
                }
                var extensionHeight = Height - baseHeight;
                // The base frame also receives the full height as TotalHeight, and its FullHeight
                // decides where the extension starts.
                var baseFrame = new GrowRakBoltedFrameStandard
                {
                    Location = new Point(0,0,0),
                    Width = Width,
                    Height = baseHeight,
                    Color = Color,
                    TotalHeight = Height,
                    NoTieBars = NoTieBars,
                    SeismicZone = SeismicZone,
                    IsPreassembled = IsPreassembled
                };

                var extension = new GrowRakBoltedFrameExtension()
                {
                    Location = new Point(0,0, baseFrame.FullHeight),
                    Width = Width,
                    Height = extensionHeight,
                    Color = Color,
                    SeismicZone = SeismicZone,
                    IsPreassembled = IsPreassembled
                };

                yield return baseFrame;
                yield return extension;
            }
            else
            {
                yield return new GrowRakBoltedFrameStandard
                {
                    Width = Width,
                    Height = Height,
                    Color = Color,
                    NoTieBars = NoTieBars,
                    SeismicZone = SeismicZone,
                    IsPreassembled = IsPreassembled
                };
            }
        }

        public override void Calculate(BOM quote)
        {
            foreach (var frame in GetFrames())
            {
                frame.Calculate(quote);
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var frame in GetFrames())
            {
                frame.Render(drawer);
            }
            drawer.Restore();
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            // In plan view, the frame is offset by X and Y and turned by the Z orientation,
            // whereas the front and side views only shift.
            drawer.Rotate(Orientation.Z);
            foreach (var frame in GetFrames())
            {
                frame.Draw(drawer);
            }
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            foreach (var frame in GetFrames())
            {
                frame.DrawFront(drawer);
            }
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.Y, Location.Z);
            foreach (var frame in GetFrames())
            {
                frame.DrawSide(drawer);
            }
            drawer.Restore();
        }
    }
}
