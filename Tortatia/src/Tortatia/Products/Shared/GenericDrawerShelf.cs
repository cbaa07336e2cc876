/*
 * Prices a drawer-style shelf into a bill of materials, builds its drawer product and draws it in
 * 2D and 3D. The 2D and 3D helpers use the same side inset of 0.625 plus BorderSize, so the drawn
 * width shrinks by 1.25 plus twice BorderSize. The 3D helpers read Shelf and its section, so Shelf
 * must be set before they run.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.Generic;
using ProductsNET;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.Products.Shared
{
    public abstract class GenericDrawerShelf : DrawerShelf
    {
        /// <summary>
        /// When left null, GetCode falls back to ShortName.
        /// </summary>
        protected string CodeName = null;
        protected float BorderSize = 0.187f;
        protected SizeF HandleSize = new  SizeF(5.406f, 1.406f);

        public override void Calculate(Tortatia.MoMoney.BOM quote, Section section)
        {
            BaseSystem system = section.Carriage.System;
            string code = GetCode();
            float thickness = PrivateHeight;
            float height = GenericService.Fix(section.Height);
            float depth = section.GetShelfDepth();
            string installationCode = GetInstallationCode(section);
            string colorCode = system.GetShelvingColor();

            // Adds a single unit, sized by the shelf thickness, the fixed section height and the
            // section's shelf depth.
            quote.AddItem(1, code, thickness, height, depth, installationCode, colorCode);
        }

        public override IProduct2 CreateProduct()
        {
            var shelf = new Drawer();
            shelf.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            shelf.SetHandle(true);
            shelf.SetKey(false);
            return shelf;
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // With width 24 and BorderSize 0.187, the body starts at x + 0.812 and is 24 - 1.25 -
            // 0.374 = 22.376 wide.
            drawer.DrawRectangle(x + 0.625f + BorderSize, y, width - 1.25f - BorderSize * 2, Thickness, Color.Black, Color.LightGray);
            // Centres the 5.406 by 1.406 handle on the body's width and on its thickness.
            drawer.DrawRectangle(x + width / 2 - HandleSize.Width / 2, y + Thickness / 2 - HandleSize.Height / 2, HandleSize.Width, HandleSize.Height);
        }

        public override IEnumerable<float> GetAvailableDepths() => new float[] { 16, 18 };

        public override PointF GetCommentPoint() => new PointF(5, Thickness / 2 - 2.125f);

        /// <summary>
        /// For example, a nominal width of 24 gives 20.3125.
        /// </summary>
        public override float GetRealShelfWidth(float width) => width - 3.6875f;

        public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType supportType) => ShelfSupport.SupportType.HOOKED;

        protected void DrawElevationC_LockKey(IGraphics2D drawer, float x, float y, float width)
        {
            // Sits 1.25 below the bottom of the thickness band, the same offset RenderLockKey uses
            // in 3D.
            drawer.DrawCircle(x + width / 2, y + Thickness - 1.25f, 0.5f);
        }

        /// <summary>
        /// Returns the largest drawer depth that fits within Shelf.Depth. With 13, 16 and 18 and a
        /// depth of 17, the order 18, 16, 13 returns 16. With a depth of 12, nothing fits and the
        /// smallest, 13, is returned.
        /// </summary>
        protected float GetDrawerDepth()
        {
            List<float> drawerDepths = GetDrawerDepths();
            // Sorting and then reversing gives descending order, so the first match is the largest
            // that fits and the last entry is the smallest.
            drawerDepths.Sort();
            drawerDepths.Reverse();
            foreach (float drawerDepth in drawerDepths)
            {
                if (Shelf.Depth >= drawerDepth)
                    return drawerDepth;
            }
            return drawerDepths[drawerDepths.Count - 1];
        }

        protected virtual List<float> GetDrawerDepths() => new List<float> { 13, 16, 18 };

        protected virtual string GetInstallationCode(Section section) => "SMART";

        protected void RenderBox(IDrawer3D drawer)
        {
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // The box runs along Shelf.Depth on x, spans the inset section height on y, and is
            // lifted 0.01 and shortened 0.02 so it stays inside the thickness.
            RenderBox(drawer, 0, 0.625f + BorderSize, 0.01f, Shelf.Depth, Shelf.GetSection().Height - 1.25f - BorderSize * 2, Thickness - 0.02f);
        }

        protected void RenderFront(IDrawer3D drawer)
        {
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // A 0.1-thick panel placed on the last 0.1 of the depth.
            drawer.DrawCube(Shelf.Depth - 0.1f, 0.625f + BorderSize, 0.01f, 0.1f, Shelf.GetSection().Height - 1.25f - BorderSize * 2, Thickness - 0.02f);
        }

        protected void RenderHandle(IDrawer3D drawer)
        {

            drawer.SetMaterial(MoDraw.MoDrawMaterials.MetalBlack);
            // Placed at Shelf.Depth, just outside the front panel, and centred on the section
            // height and the thickness.
            drawer.DrawCube(Shelf.Depth, Shelf.GetSection().Height / 2 - HandleSize.Width / 2, Thickness / 2 - HandleSize.Height / 2, 0.1f, HandleSize.Width, HandleSize.Height);
        }

        protected void RenderLockKey(IDrawer3D drawer)
        {
            SketchPath circle = new SketchPath();

            drawer.SetMaterial(MoDraw.MoDrawMaterials.MetalBlack);
            // Save and Restore keep the moved and rotated origin from affecting later drawing.
            drawer.Save();
            drawer.SetOrigin(Shelf.Depth, Shelf.GetSection().Height / 2, Thickness - 1.25f, -90, 0, -90);
            circle.AddArc(0, 0, 0.5f, 0, 360, 15);

            drawer.SetMaterial(MoDraw.MoDrawMaterials.MetalBlack);
            Extrusion.Create(circle, 0.1f).Render(drawer);
            drawer.Restore();
        }

        protected void RenderSlidingFrame(IDrawer3D drawer, bool hasFront)
        {
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // The frame is 2.75 tall and starts 7.25 up; hasFront adds the wall at the far end of
            // the depth.
            RenderPerimeter(drawer, 0, 0.625f + BorderSize, 7.25f, Shelf.Depth, Shelf.GetSection().Height - 1.25f - BorderSize * 2, 2.75f, hasFront);
        }

        /// <summary>
        /// Draws a 0.1-thick bottom and four walls, leaving the top open.
        /// </summary>
        protected static void RenderBox(IDrawer3D drawer, float x, float y, float z, float width, float depth, float height)
        {
            drawer.DrawCube(x, y, z, width, depth, 0.1f);
            drawer.DrawCube(x, y, z, 0.1f, depth, height);
            drawer.DrawCube(x + width - 0.1f, y, z, 0.1f, depth, height);
            drawer.DrawCube(x, y, z, width, 0.1f, height);
            drawer.DrawCube(x, y + depth - 0.1f, z, width, 0.1f, height);
        }

        private string GetCode() => CodeName ?? ShortName;

        /// <summary>
        /// Draws no bottom. It always draws three walls, and the wall at x + width only when
        /// hasFront is true.
        /// </summary>
        private static void RenderPerimeter(IDrawer3D drawer, float x, float y, float z, float width, float depth, float height, bool hasFront)
        {
            drawer.DrawCube(x, y, z, 0.1f, depth, height);
            drawer.DrawCube(x, y, z, width, 0.1f, height);
            drawer.DrawCube(x, y + depth - 0.1f, z, width, 0.1f, height);
            if (hasFront)
                drawer.DrawCube(x + width - 0.1f, y, z, 0.1f, depth, height);
        }
    }
}
