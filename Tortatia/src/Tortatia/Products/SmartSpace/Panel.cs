/*
 * Models a SmartSpace panel of settable width and height with a fixed depth of 2, an optional left
 * or right lock, and a colour. Calculate picks a part-number format from Type, WithWood,
 * FloorLatchSafety and LockType. It adds one line sized by Width and Height, then passes the
 * shelving height at the panel's front or rear ending to the carriage shelving for bracket extras.
 * Draw gives the plan outline, DrawFront the elevation with a lock dot, and Render a 3D box with a
 * lock cylinder. Every view places the lock 4.813 in from the chosen edge and 28 up.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class Panel : Product
    {
        /// <summary>
        /// LockType is compared against these values. A null LockType matches none of them, so it
        /// gets no lock drawing and an empty format from GetProductFormatWithLock.
        /// </summary>
        public const string LockNone = "";
        public const string LockLeft = "Left";
        public const string LockRight = "Right";

        /// <summary>
        /// 0.375 * 2 gives 0.75, the radius of both the front-view dot and the 3D lock cylinder.
        /// </summary>
        private const double LockRadius = .375 * 2;
        private const double LockDeltaX = 4.813;
        private const double LockDeltaY = 28;

        public enum PanelEnum
        {
            Fixed,
            MobileMechanical,
            MobileManual,
        }

        public double Depth => 2;
        public bool FloorLatchSafety { get; set; }
        public double Height { get; set; }
        public string LockType { get; set; }
        public PanelEnum Type { get; set; }
        public double Width { get; set; }
        public bool WithWood { get; set; }
        public string Color { get; set; }
        public FrontRearEnding FrontReadEnding { get; set; }

        public override void Calculate(Quote quote)
        {
            // SetColor runs between Save and Restore, so the colour is set while the panel line
            // and the bracket extras are added.
            quote.Save();
            quote.SetColor(Color);

            // Width fills placeholder {0} of the format and Height fills {1}.
            quote.AddProduct(1, GetProductFormat(), Width, Height);
            CalculateBrackets(quote);

            quote.Restore();
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(Location.X, Location.Y, Width, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            // The front view maps X to horizontal and Z to vertical, so the panel's bottom-left
            // corner becomes the origin.
            drawer.Translate(Location.X, Location.Z);
            drawer.SetBackColor(Color4.White);
            drawer.DrawFillRectangle(0, 0, Width, Height);
            if (LockType == LockLeft)
            {
                drawer.SetColor(Color4.Black, 0);
                drawer.SetBackColor(Color4.Black);
                drawer.FillCircle(LockDeltaX, LockDeltaY, LockRadius);
            }

            if (LockType == LockRight)
            {
                drawer.SetColor(Color4.Black, 0);
                drawer.SetBackColor(Color4.Black);
                // The right lock mirrors the left one. For Width 36 the centre is at x = 36 -
                // 4.813 = 31.187, y = 28.
                drawer.FillCircle(Width - LockDeltaX, LockDeltaY, LockRadius);
            }

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y, Location.Z);
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            drawer.DrawCube(Width, Depth, Height);
            drawer.SetColor(Color4.Black);
            if (LockType == LockLeft)
            {
                // This translation adds to the placement made before the cube, so the cylinder
                // sits at the lock centre, using Z for the 28 height.
                drawer.Translate(LockDeltaX, 0, LockDeltaY);
                RenderLock(drawer);
            }

            if (LockType == LockRight)
            {
                drawer.Translate(Width - LockDeltaX, 0, LockDeltaY);
                RenderLock(drawer);
            }

            drawer.Restore();
        }

        private void CalculateBrackets(Quote quote)
        {
            // The carriage must have sections. A front ending reads the first section's shelving
            // height and any other ending reads the last section's.
            Carriage carriage = FrontReadEnding.Carriage;
            AbstractShelving shelving = carriage.Shelving();
            Section firstSection = carriage.Sections.First;
            Section lastSection = carriage.Sections.Last;
            float shelvingHeight =  FrontReadEnding.IsFront ? firstSection.ShelvingHeight.Value : lastSection.ShelvingHeight.Value;
            shelving.CalculatePanelExtra(quote, shelvingHeight);
        }

        /// <summary>
        /// Fixed gives 145 with wood or 144 without. MobileMechanical gives 143 with wood,
        /// otherwise it depends on the lock. MobileManual without wood gives 154 with the floor
        /// latch safety or 240.110 without. Any other case gives an empty string.
        /// </summary>
        private string GetProductFormat()
        {
            switch (Type)
            {
                case PanelEnum.Fixed:
                    return WithWood ? "SSP.145.{0:8TH}.{1:0000_8TH}" : "SSP.144.{0:8TH}.{1:0000_8TH}";

                case PanelEnum.MobileMechanical:
                    return WithWood ? "SSP.143.{0:8TH}.{1:0000_8TH}" : GetProductFormatWithLock();

                case PanelEnum.MobileManual:
                    if (!WithWood)
                    {
                        return FloorLatchSafety ? "SSP.154.{0:8TH}.{1:0000_8TH}" : "SSP.240.110.{0:8TH}.{1:0000_8TH}";
                    }

                    return string.Empty;

                default:
                    return string.Empty;
            }
        }

        private string GetProductFormatWithLock()
        {
            switch (LockType)
            {
                case LockNone:
                    return "SSP.140.{0:8TH}.{1:0000_8TH}";

                case LockLeft:
                    return "SSP.141.{0:8TH}.{1:0000_8TH}";

                case LockRight:
                    return "SSP.142.{0:8TH}.{1:0000_8TH}";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The 90 rotation in SetOrigin turns the 0.2-long cylinder before it is drawn. Save and
        /// Restore keep that rotation out of the rest of Render.
        /// </summary>
        private static void RenderLock(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(0, 0, 0, 90, 0, 0);
            drawer.SetColor(Color4.Black);
            drawer.DrawCylinder(LockRadius, .2);
            drawer.Restore();
        }
    }
}
