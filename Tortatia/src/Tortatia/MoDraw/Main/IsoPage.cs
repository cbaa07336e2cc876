/*
 * Printable page showing the isometric view of one system under one elevation context. Print swaps
 * the system's current elevation context to this page's context for the duration of the drawing
 * and puts the original back afterwards. When showExtra is set, it also draws the page frame and
 * fits the matrix to the elevation size. DrawIsoView then chooses a GDI path or a generic
 * IGraphics2D path. It clears shelf selection, builds the ISO drawing, optionally zoom-fits it,
 * and renders it.
 */
using System.Drawing;
using Tortatia.Products.Shared;
using Utils.Core;
using Foundation.Canvas;
using DrawingNET;
using Rectangle = System.Drawing.Rectangle;
using GDIDrawer = DrawingNET.GDIDrawer;

namespace Tortatia.MoDraw.Main
{
    public class IsoPage : GenericPage
    {
        protected readonly ElevationContext Context;
        protected readonly SystemRef SystemRef;
        public IsoPage(SystemRef systemRef, ElevationContext context)
        {
            SystemRef = systemRef;
            Context = context;
        }
        public override string GetName()
        {
            return $"Isometric View System {SystemRef.GetName()} - {Context.GetName()}";
        }
        public override void Print(IGraphics2D drawer, Utils.Core.Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            InitializeRoom();
            var system = SystemRef.GetCoreSystem<CoreSystem>();
            if (system is null)
            {
                return;
            }
            // The original context is kept so it can be reset before the drawer state is restored.
            var originalContext = system.GetElevationUtility().CurrentContext;
            system.GetElevationUtility().CurrentContext = Context;
            if (showExtra)
            {
                PrintLayout(drawer, matrix, margins, "Iso Elevation View", "SYSTEM " + SystemRef.GetName() + " - " + Context.GetName(), false);
                // Queried through CurrentContext, which now equals this page's Context.
                var sz = system.GetElevationSize(system.GetElevationUtility().CurrentContext);
                var rc = new RectangleF(0, 0, sz.Width, sz.Height);
                // The elevation rectangle is grown by 15 with IncreaseRect before ConfigMatrix
                // fits the matrix to it within the inner margins.
                rc = Utils.Geometry.GeometryService.IncreaseRect(rc, 15);
                ConfigMatrix(matrix, GetInnerMargins(margins), rc);
            }
            // Save and Restore bracket the matrix changes so they do not leak to later drawing on
            // the same drawer.
            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            DrawIsoView(drawer, adjust);
            system.GetElevationUtility().CurrentContext = originalContext;
            drawer.Restore();
        }
        private void DrawIsoView(IGraphics2D drawer, bool adjust)
        {
            Drawer gdiDrawer;
            var gr = drawer.GetGdiGraphics();
            if (gr is not null)
            {
                // Flips the y axis, then offsets in the flipped space, before the drawing is
                // rendered.
                gr.ScaleTransform(1, -1);
                gr.TranslateTransform(100, -600);
                if (adjust)
                {
                    // Both paths scale by 0.1 when adjusting. This matches the ZoomFit target of
                    // 9500 by 5250 (95 and 52.5 times 100), so the fitted drawing spans 950 by 525
                    // drawer units.
                    gr.ScaleTransform(0.1f, 0.1f);
                }
                // Pen widths below 10 are raised to 10 on the GDI path.
                gdiDrawer = new GDIDrawer(gr);
                (gdiDrawer as GDIDrawer).SetMinimumPenWidth(10);
            }
            else
            {
                if (adjust)
                {
                    drawer.Scale(0.1f, 0.1f);
                }
                // Text height 15 applies only to the non-GDI path.
                drawer.TextHeight = 15;
                gdiDrawer = new Graphics2DDrawer(drawer);
            }
            var cs = new Drawing();
            if (Context.Section is not null)
            {
                // Clears IsSelected on every shelf of the section, so the printed view shows no
                // shelf as selected.
                foreach (var shelf in Context.Section.GetGroupShelf().GetAllShelfs())
                {
                    shelf.IsSelected = false;
                }
            }
            var dwg = Context.CreateISODrawing();
            if (adjust)
            {
                cs.ZoomFit(dwg, 95 * 100, 52.5f * 100);
            }
            cs.AddDrawing(dwg);
            cs.Draw(gdiDrawer);
        }
    }
}
