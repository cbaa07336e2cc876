/*
 * Defines a heavy-duty drawer shelf for the smart shelf system. It holds fixed option lists,
 * capability flags, a product code, and drawings in three forms: an isometric Drawing, 2D front
 * and side views, and a 3D render. All sizes come from the owning Shelf (Width, Depth,
 * DrawerHeight). The 2D and 3D views take their height from GetThickness, which is the drawer
 * height less 0.25, while the isometric drawing uses the full drawer height. Every view places
 * handles by one rule: two handles HandleOffset in from each end when the width reaches 42,
 * otherwise one centred handle. Validate reports the product as discontinued on every call.
 */
using Drawing = DrawingNET.Drawing;
using DrawingNET;
using Foundation;
using ProductsNET;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;
using Color = System.Drawing.Color;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTMHDDrawerShelf : GenericTMDrawerShelf, ProductsNET.IProduct2
    {
        public const string Id = "QS.TMHD";
        /// <summary>
        /// Distance from each end of the drawer to the centre of a handle when two handles are
        /// drawn. The isometric, side and 3D views all use it.
        /// </summary>
        const float HandleOffset = 10f;

        public float Depth
            => Shelf.Depth;

        /// <summary>
        /// Shared by all three handle-drawing paths. A width of 42 gives two handles; a width of 36
        /// gives one centred handle.
        /// </summary>
        public bool HasTwoHandles
            => Shelf.Width >= 42;

        public float Height
            => Shelf.DrawerHeight;

        public float Width
            => Shelf.Width;

        public QSTMHDDrawerShelf()
        {
            PrivateName = "QS.TMHD DRAWER 500LBS";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TMHD.{0:8TH}.{1:0000_8TH}.{2:8TH}";
            PrivateDescription = "QS.TMHD DRAWER 500LBS";
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QS.TMHD.png";
            CodeName = "QS.TMHD";
        }

        public Drawing CreateDefaultDrawing()
        {
            var Drawing = new Drawing();
            // The box is drawn 0.625 narrower than the shelf. For a width of 48 it spans 47.375,
            // which puts two handles at x = 10 and x = 37.375.
            var Thickness = Width - 0.625f;

            Drawing.DrawBox(0, 0, 0, Thickness, Depth, Height);
            if (HasTwoHandles)
            {
                // Handles sit halfway up the full drawer Height, on the front face (y = 0) of the
                // box.
                DrawIsoHandle(Drawing, HandleOffset, Height / 2f);
                DrawIsoHandle(Drawing, Thickness - HandleOffset, Height / 2f);
            }
            else
            {
                DrawIsoHandle(Drawing, Thickness / 2f, Height / 2f);
            }

            return Drawing;
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            // The class implements IProduct2 itself, so the configured shelf object is returned as
            // the product. No separate product is built.
            return this;
        }

        public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {
            // Shifting down by 0.25 and drawing GetThickness tall makes the rectangle end exactly
            // at y + DrawerHeight. For a drawer height of 8 it runs from y + 0.25 to y + 8.
            drawer.DrawRectangle(x, y + 0.25f, depth, GetThickness(), Color.Black, Color.Transparent);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            var Thickness = GetThickness();

            // The box is drawn before the handles so that the handle outlines appear on top of its
            // light-gray fill.
            DrawSideBox(drawer, x, y, width, Thickness);
            DrawSideHandles(drawer, x, y, width, Thickness);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Six depths from 18 to 48 in steps of 6.
            return new List<float> { 18f, 24f, 30f, 36f, 42f, 48f };
        }

        public override GenericCollection<float> GetAvailableDrawerHeights()
        {
            var List = new GenericCollection<float>();

            List.Add(5f);
            List.Add(6f);
            List.Add(8f);
            List.Add(10f);
            List.Add(12f);

            return List;
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var List = new GenericCollection<ShelfSupportOption>();
            List.Add(ShelfSupportOption.BackToBackHooked());

            return List;
        }

        public override PointF GetCommentPoint()
        {
            // The comment point is centred on the drawer thickness and lowered by 2.125. A drawer
            // height of 8 gives a thickness of 7.75 and y = 3.875 - 2.125 = 1.75.
            return new PointF(5, GetThickness() / 2f - 2.125f);
        }

        public override float GetThickness()
        {
            // The front, side, zone, comment point and 3D views all use this value. A drawer
            // height of 10 gives 9.75.
            return Shelf.DrawerHeight - 0.25f;
        }

        public override RectangleF GetZone(bool isSide)
        {
            // The zone starts at the position offset and is one unit wide. Its height is the
            // drawer thickness plus the extra zone thickness.
            return new RectangleF(0.0f, PrivatePositionOffset, 1f, GetThickness() + ExtraZoneThickness);
        }

        public override bool HasBookSupportOption()
            => false;

        public override bool HasCenterBackStopOption()
            => false;

        public override bool HasDifferentKey()
            => false;

        public override bool HasDividerOption()
            => false;

        /// <summary>
        /// Drawer height is the only option this product enables. It supplies the Height and
        /// GetThickness used by every view.
        /// </summary>
        public override bool HasDrawerHeight()
            => true;

        public override bool HasIndustrialDividers()
            => false;

        public override bool HasReferenceShelfOption()
            => false;

        public override bool HasWireBookSupportOption()
            => false;

        public override bool HasXRayDividerOption()
            => false;

        public override void Render(IDrawer3D drawer)
        {
            RenderBox(drawer);
            RenderHandles(drawer);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.DrawRectangle(x, y + 0.25f, depth, GetThickness(), Color.Black, Color.Transparent);
        }

        protected override string ProductCode()
        {
            // The arguments are passed in the order height, width, depth to fill the {0}, {1} and
            // {2} placeholders of the product code format set in the constructor.
            return BOM.Format(PrivateProductCode, Shelf.DrawerHeight, Shelf.Width, Shelf.Depth);
        }

        protected void RenderBox(IDrawer3D drawer)
        {
            // The material must be set before the box is drawn, or the box is rendered with
            // whatever material was last active on the drawer.
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());

            // Along the width, the box is inset by 0.625 + BorderSize on each side, which is why
            // 1.25 + 2 × BorderSize is subtracted. Vertically it starts 0.01 up and is 0.02
            // shorter than the thickness, leaving a small gap above and below.
            RenderBox(drawer, 0, 0.625f + BorderSize, 0.01f, Shelf.Depth, Shelf.Width - 1.25f - (BorderSize * 2), GetThickness() - 0.02f);
        }

        protected void RenderHandles(IDrawer3D drawer)
        {
            // In 3D the width runs along the y axis, so handle positions are given in the second
            // argument. They use the full Shelf.Width, unlike the isometric drawing, which works
            // from Width - 0.625.
            if (HasTwoHandles)
            {
                RenderHandle(drawer, 0.00f, HandleOffset, GetThickness() / 2);
                RenderHandle(drawer, 0.00f, Shelf.Width - HandleOffset, GetThickness() / 2);
            }
            else
            {
                RenderHandle(drawer, 0.00f, Shelf.Width / 2, GetThickness() / 2);
            }
        }

        private void DrawIsoHandle(Drawing drawing, float x, float y)
        {
            // The back colour is set before the box so that the handle is filled black. The colour
            // stays set on the drawing afterwards.
            drawing.SetBackColor(Color.Black);
            // The handle is a zero-depth box centred on (x, y) in the front plane.
            drawing.DrawBox(x - (HandleSize.Width / 2), 0, y - (HandleSize.Height / 2), HandleSize.Width, 0, HandleSize.Height);
        }

        private void DrawSideBox(IGraphics2D drawer, float x, float y, float width, float thickness)
        {
            // Uses the same symmetric inset of 0.625 + BorderSize per side as the 3D box, so the
            // side view and the render match.
            drawer.DrawRectangle(x + 0.625f + BorderSize, y, width - 1.25f - (BorderSize * 2), thickness, Color.Black, Color.LightGray);
        }

        private void DrawSideHandle(IGraphics2D drawer, float x, float y)
        {
            // Save and Restore bracket the translations so that the next handle, and any later
            // drawing, start from the caller's coordinate frame.
            drawer.Save();

            drawer.Translate(x, y);
            // The second translation moves back by half the handle size, which centres the
            // rectangle on the given point instead of placing its corner there.
            drawer.Translate(-(HandleSize.Width / 2), -(HandleSize.Height / 2));

            drawer.DrawRectangle(0, 0, HandleSize.Width, HandleSize.Height);

            drawer.Restore();
        }

        private void DrawSideHandles(IGraphics2D drawer, float x, float y, float width, float thickness)
        {
            if (HasTwoHandles)
            {
                // Handles are centred vertically at half the thickness. A second handle sits
                // HandleOffset in from the right edge of the given width.
                DrawSideHandle(drawer, x + HandleOffset, y + (thickness / 2f));
                DrawSideHandle(drawer, x + width - HandleOffset, y + (thickness / 2f));
            }
            else
            {
                DrawSideHandle(drawer, x + (width / 2f), y + (thickness / 2f));
            }
        }

        private void RenderHandle(IDrawer3D drawer, float x, float y, float z)
        {
            drawer.Save();

            drawer.Translate(x, y, z);
            // The extra Shelf.Depth along x moves the handle to the front face of the box. The
            // half-size offsets centre it on the given width and height position.
            drawer.Translate(Shelf.Depth, -(HandleSize.Width / 2), -(HandleSize.Height / 2));

            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            // The handle is a thin black cube 0.1 deep, standing out from the front face.
            drawer.DrawCube(0, 0, 0, 0.1d, HandleSize.Width, HandleSize.Height);

            drawer.Restore();
        }

        public override void Validate()
        {
            // No condition is checked, so any configuration with this product produces this error.
            MessageManager.Instance.AddError(Globalization.GetText("The product QS.TMHD has been discontinued."));
        }
    }
}
