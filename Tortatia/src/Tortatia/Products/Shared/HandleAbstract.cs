/*
 * Base shape for a handle, drawn in front elevation, side elevation and plan. The default draw
 * methods draw the HandleElevA, HandleElevC and HandlePlan components at a translated origin. The
 * public entry points set up the transforms and wrap the work in Save and Restore. Subclasses
 * override the virtual draw, color, depth and text members. Front elevations can add a circled
 * locking-pin callout whose text is also registered in the shared legend.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Utils.Core;
using Utils.Model;

namespace Tortatia.Products.Shared {
    public class HandleAbstract {
        public Handle Handle;
        public Component HandleElevA = new Component();
        public Component HandleElevC = new Component();
        public Component HandlePlan = new Component();
        
        public virtual string Description() {
            return "";
        }
        public virtual void DrawElevationA(IGraphics2D drawer, float x, float y, bool isDoubleFace, bool hasLockPin) {
            drawer.Save();
            drawer.Translate(x, y);
            DrawFront(drawer);
            if (hasLockPin) {
                DrawElevationA_LockPin(drawer, 0, 0, isDoubleFace);
            }
            drawer.Restore();
        }
        /// <summary>
        /// When inverted is set, a translate, scale(-1, 1), translate matrix built from x and y is
        /// applied first to mirror the view horizontally. The drawer is then always flipped once
        /// more, and the default DrawSide flips it back, so HandleElevC is drawn unmirrored. An
        /// override that skips that flip draws in the flipped frame.
        /// </summary>
        public void DrawElevationC(IGraphics2D drawer, float x, float y, bool inverted) {
            var matrix = new Matrix3x3();
            if (inverted) {
                matrix.Translate(x, -y);
                matrix.Scale(-1, 1);
                matrix.Translate(-x, y);
            }
            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.Translate(x, y);
            drawer.Scale(-1, 1);
            DrawSide(drawer);
            drawer.Restore();
        }
        public virtual void DrawFront(IGraphics2D drawer) {
            HandleElevA.Draw(drawer, 0, 0);
        }
        public virtual void DrawLayout(IGraphics2D drawer) {
            HandlePlan.Draw(drawer, 0, 0);
        }
        /// <summary>
        /// Rear plans are rotated 180 degrees about (x, y), the placement point, before the drawer
        /// translates there.
        /// </summary>
        public void DrawPlan(IGraphics2D drawer, float x, float y, bool isFront) {
            var matrix = new Matrix3x3();
            if (!isFront) {
                matrix.RotateAt(180, new PointF(x, y));
            }
            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.Translate(x, y);
            DrawLayout(drawer);
            drawer.Restore();
        }
        public virtual void DrawSide(IGraphics2D drawer) {
            drawer.Scale(-1, 1);
            DrawElevationC_Handle(drawer, 0, 0);
        }
        public virtual List<ColorDescription> GetColors() {
            return new List<ColorDescription> { ColorChart.Default };
        }
        public virtual float GetDepth() {
            return 0;
        }
        public virtual bool HasLockPin() {
            return true;
        }
        public virtual bool IsLockingPinIncluded() {
            return false;
        }
        public virtual void Render(IDrawer3D drawer, Material3D material) {
        }
        public virtual void Validate(Carriage carriage) {
        }
        public virtual string GetCommentText() {
            return "LOCKING\r\nPIN";
        }
        /// <summary>
        /// Keeps the requested material only if it belongs to one of this handle's colors;
        /// otherwise it falls back to the material of the first color. With the default single
        /// ColorChart.Default color, any other material is replaced by that one.
        /// </summary>
        protected Material3D GetMaterial(Material3D material) {
            return GetColors().Select(x => x.Material3D).Contains(material) ? material : ColorChart.GetMaterial(GetColors().First().Name);
        }
        protected virtual void DrawElevationA_LockPin(IGraphics2D drawer, float x, float y, bool isDoubleFace) {
            var comment = new Comment2D { Arrow = { eDirection = Arrow.Direction.CENTER1 }, IsCircled = true };
            // For a double face the arrow starts at y - 1.5 instead of y + 1. The end point and
            // the text both sit at y - 10.
            if (isDoubleFace) {
                comment.PtA.Create(x, y - 1.5f);
            }
            else {
                comment.PtA.Create(x, y + 1);
            }
            comment.PtB.Create(x, y - 10);
            comment.PtText.Create(x, y - 10);
            // The legend entry is added before the ShowComments check, so it is registered even
            // when the callout is not drawn.
            comment.Text = Legend.Instance.AddItem(Globalization.GetDocumentText(GetLegendText()), true);
            if (CanvasOptions.Main.ShowComments) {
                comment.Draw(drawer);
            }
        }
        protected virtual void DrawElevationC_Handle(IGraphics2D drawer, float x, float y) {
            HandleElevC.Draw(drawer, x, y);
        }
        protected virtual string GetLegendText() {
            return "LOCKING PIN";
        }
    }
}
