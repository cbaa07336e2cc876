/*
 * Models a sloped tray shelf carried by two hook beams. Render places the tray and renders two
 * InfinityTrayBeam children, one at each side of the width, and copies the tray's own settings
 * into each of them. DrawSide does not use those children: it draws its own 2D side view as a
 * rotated beam rectangle plus two hook rectangles, whose vertical offsets depend on Type, Section
 * and IsFullLength. The static GetIsFullLength and GetDiffY helpers turn a width into the
 * half-step or full-step offset between the two hooks.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
    public class InfinityTray : Product
    {
        public enum Beam
        {
            High,
            Center,
            // The alternating sections of a channel beam shelf: the first takes the high hooks.
            Left = High,
            Right = Center
        }
        /// <summary>
        /// Tilt passed both to the 3D orientations and to the 2D rotation; the right beam uses the
        /// negated value together with a 180 turn about the third axis, so it mirrors the left
        /// beam.
        /// </summary>
        public const float Slope = -0.595f;

        public Beam Type { get; set; }
        public int Section { get; set; }
        public bool IsFullLength { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }
        public string Color { get; set; }
        public double BeamPosition { get; set; }
        public double BeamHeight { get; set; }
        public double HookHeight { get; set; }

        /// <summary>
        /// Built lazily on each call, so beams always reflect the current properties: the left beam
        /// sits one unit in from the near edge at y 1, and the right beam sits at the far corner
        /// (Depth, Width - 1).
        /// </summary>
        IEnumerable<Product> GetProducts()
        {
            yield return new InfinityTrayBeam()
            {
                Side = InfinityTrayBeam.BeamSide.Left,
                Location = new Point(0, 1, 0),
                Orientation = new Orientation(Slope, 0, 0),
                Type = Type,
                Section = Section,
                IsFullLength = IsFullLength,
                Width = Width,
                BeamPosition = BeamPosition,
                BeamHeight = BeamHeight,
                HookHeight = HookHeight
            };
            yield return new InfinityTrayBeam()
            {
                Side = InfinityTrayBeam.BeamSide.Right,
                Location = new Point(Depth, Width - 1, 0),
                Orientation = new Orientation(-Slope, 0, 180),
                Type = Type,
                Section = Section,
                IsFullLength = IsFullLength,
                Width = Width,
                BeamPosition = BeamPosition,
                BeamHeight = BeamHeight,
                HookHeight = HookHeight
            };
        }

        public override void Calculate(MoMoney.BOM quote)
        {
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var product in GetProducts())
            {
                product.Render(drawer);
            }
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            // 1 for full length, 0.5 otherwise; the far hook is drawn this much offset from the
            // near one, for example High, Section 2, full length puts the hooks at y -2 and -1.
            var diffY = GetDiffY(IsFullLength);

            drawer.Save();
            // Rotating before drawing makes the beam and both hooks share the slope.
            drawer.Rotate(Slope);
            drawer.DrawRectangle(0, BeamPosition, Width, BeamHeight);

            switch (Type)
            {
                case Beam.High:
                    drawer.DrawRectangle(1, -Section, 0.2, HookHeight);
                    // Width - 1 - 0.2 ends this 0.2-wide hook one unit before the far end,
                    // mirroring the near hook that starts at x 1.
                    drawer.DrawRectangle(Width - 1 - 0.2, diffY - Section, 0.2, HookHeight);
                    break;

                case Beam.Center:
                    // Center hooks use the High positions shifted by 1.
                    drawer.DrawRectangle(1, 1 - Section, 0.2, HookHeight);
                    drawer.DrawRectangle(Width - 1 - 0.2, 1 + diffY - Section, 0.2, HookHeight);
                    break;
            }

            drawer.Restore();
        }

        static float GetDiffY(bool isFullLength)
        {
            if (!isFullLength)
            {
                return 0.5f;
            }
            return 1f;
        }

        /// <summary>
        /// Float equality, so only exactly 50.25 counts as short; 50.25 is exactly representable,
        /// and every other width is full length.
        /// </summary>
        public static bool GetIsFullLength(float width)
        {
            return width != 50.25f;
        }

        /// <summary>
        /// For example, 50.25 gives 0.5 and any other width gives 1.
        /// </summary>
        public static float GetDiffY(float width)
        {
            return GetDiffY(GetIsFullLength(width));
        }

    }
}
