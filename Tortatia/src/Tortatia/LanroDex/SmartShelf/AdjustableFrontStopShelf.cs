/*
 * Models a front stop accessory as a shelf type. It adds one product line to the bill of
 * materials, draws a side-view rectangle and a thin 3D plate, and offers four front stop heights.
 * Its size comes from the owning Shelf: width and depth directly, and FrontStopHeight as its
 * thickness, height, drawing height and part of its product code. CreateProduct returns the
 * instance itself.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;
using System.Drawing;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class AdjustableFrontStopShelf : SmartShelfShelf, IProduct2
    {
        #region Propriétés et Constructeur
        public const string Id = "QS.FRSTOPS";

        public float Width => Shelf.Width;

        public float Depth => Shelf.Depth;

        /// <summary>
        /// Height is the front stop height; GetThickness returns the same value, so the zone and
        /// the comment point follow it too.
        /// </summary>
        public float Height => Shelf.FrontStopHeight;

        public AdjustableFrontStopShelf()
        {
            PrivateName = "ADJUSTABLE FRONT STOP";
            PrivateShortName = Id;
            PrivateDescription = "ADJUSTABLE FRONT STOP";
            PrivateThickness = 0.75f;
            ImageLink = "Tortatia/Resources/Shelves/Shelf_QSFRSTOPS.png";
        }
        #endregion

        #region Méthodes
        public override void Calculate(BOM quote, Section section)
        {
            // Adds exactly one unit, with a code built from FrontStopHeight and Width and an
            // installation code taken from the section.
            quote.AddProduct(1, ProductCode(), GetInstallationCode(section), section.GetSystem().GetShelvingColor(), MaterialEnum.Normal);
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();

            // Back-to-back hooked support is the only option offered for this shelf type.
            result.Add(ShelfSupportOption.BackToBackHooked());

            return result;
        }

        public override string Description()
        {
            string code = ProductCode();
            string height = Measure.Format(Shelf.FrontStopHeight);
            string desc = $"ADJUSTABLE FRONT STOP {height}";
            // The code and the readable text are separated by a newline, so callers receive two
            // lines: the product code, then the label followed by the height as Measure.Format
            // renders it.
            return $"{code}\n{desc}";
        }

        public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {

        }

        public override void DrawFrontLeft(IGraphics2D drawer, float x, float y, float depth)
        {
        }

        public override void DrawFrontRight(IGraphics2D drawer, float x, float y, float depth)
        {
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            drawer.DrawRectangle(x, y, width, Shelf.FrontStopHeight);
        }

        public override PointF GetCommentPoint()
        {
            // Anchors the comment at half the width and 0.125 below the stop height; width 36 with
            // height 3.00 gives (18, 2.875).
            return new PointF(Shelf.Width / 2, Shelf.FrontStopHeight - 0.125f);
        }

        public override float GetThickness()
        {
            return Shelf.FrontStopHeight;
        }

        public override RectangleF GetZone(bool isSide)
        {
            // The zone width is fixed at 10 whatever the shelf width; only its height follows the
            // stop height.
            return new RectangleF(0, 0, 10, GetThickness());
        }

        public override bool HasBookSupportOption() => false;
        public override bool HasFrontStopHeight() => true;
        public override GenericCollection<float> GetAvailableFrontStopHeights()
        {
            GenericCollection<float> result = new GenericCollection<float>();

            // The choice list is fixed at these four heights, so a height not listed here is never
            // offered.
            result.Add(2.25f);
            result.Add(3.00f);
            result.Add(4.25f);
            result.Add(5.25f);

            return result;
        }
        public override bool IsAdjustableFront() => true;
        public override bool HasReferenceShelfOption() => false;
        public override bool HasWireBookSupportOption() => false;

        public override void Render(IDrawer3D drawer)
        {
            float width = Shelf.Width;
            float depth = Shelf.Depth;
            float height = Shelf.FrontStopHeight;

            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // The plate is 0.1 thick, placed at x = depth, starts 0.625 in along y and is 1.25
            // shorter than the width, leaving equal margins; width 36 gives a 34.75 plate from
            // 0.625 to 35.375.
            var x = depth;
            var y = width - 1.25;
            var z = height;
            drawer.DrawCube(x, 0.625, 0, 0.1, y, z);
        }

        public override IProduct2 CreateProduct()
        {
            // Returns this same instance, so the product and the shelf type share all state.
            return this;
        }

        public DrawingNET.Drawing CreateDefaultDrawing()
        {
            // The drawing box is 0.625 narrower than Width and as tall as Height, with zero depth,
            // so it is a flat outline.
            var w = (Width - 0.625f);
            var res = new DrawingNET.Drawing();
            res.DrawBox(0, 0, 0, 0 + w, 0, 0 + Height);
            return res;
        }
        protected override string ProductCode()
        {
            // The front stop height is the first value in the code and the width the second, both
            // passed through the format specifiers BOM.Format handles.
            return BOM.Format("QS.FRSTOPS-S{0:00_8TH}.{1:8TH}", Shelf.FrontStopHeight, Shelf.Width);
        }
        #endregion
    }
} // Tortatia.MoSystems.SmartShelf
