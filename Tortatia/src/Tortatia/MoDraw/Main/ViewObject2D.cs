/*
 * A drawing object that shows one system as an elevation, an ISO drawing or a front view. Each
 * time, it finds its system and section in the current project by stored UUIDs. Painting records
 * the chosen view once into a WMF picture, measuring its bounds first with a bounds-only drawer.
 * The picture is then drawn centred in the object's width and height. It is reused between paints
 * unless the target is a printer or the drawer does not keep caches. For printers it is rebuilt
 * before each paint and dropped after.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class ViewObject2D : Object2D
    {
        public enum ViewEnum
        {
            Elevation,
            FrontView,
            ISO
        }

        /// <summary>
        /// The measured size of the drawn view, set each time the cache is built.
        /// </summary>
        private RectangleF Bounds;
        private Image Cache = null;
        /// <summary>
        /// These UUIDs are the only link to project data. If no system or section matches,
        /// GetSystem or GetContext returns null and the view draws nothing.
        /// </summary>
        public string GroupShelfUUID;
        public string SectionUUID;

        public string SystemUUID;

        public ViewEnum View = ViewEnum.Elevation;

        /// <summary>
        ///     Initializes a new instance of <see cref="ViewObject2D" />
        /// </summary>
        public ViewObject2D()
        {
            // No UUIDs are set here and View stays Elevation, so nothing is found to draw until
            // the UUIDs are assigned.
            Width = 100f;
            Height = 100f;
        }

        public ViewObject2D(CoreSystem system)
        {
            View = ViewEnum.FrontView;
            SystemUUID = system.GetUuid();
            Width = 100f;
            Height = 100f;
        }

        /// <summary>
        /// The section UUID lets GetContext find this context again among the system's available
        /// contexts.
        /// </summary>
        public ViewObject2D(ElevationContext context)
        {
            View = ViewEnum.Elevation;
            SystemUUID = context.GetSystem().GetUuid();
            SectionUUID = context.GetUUID();
            GroupShelfUUID = context.Section.GetGroupShelf().GetUuid();
            Width = 100f;
            Height = 100f;
        }

        public List<ElevationContext> GetElevationContexts()
        {
            var system = GetSystem();
            if (system == null) return new List<ElevationContext>();
            return system.GetElevationUtility().GetAvailableContexts(system, false);
        }

        public override void Paint(IGraphics2D drawer)
        {
            {
                // The cache is dropped when printing or when the drawer does not keep caches, and
                // the next line rebuilds it.
                if (drawer.IsPrinter || !drawer.KeepCache) ResetCache();
                if (Cache == null) Cache = CreateCache(drawer.IsPrinter);
                if (Cache == null) return;
                var bounds = Utility.CenterRectangle(new SizeF(Bounds.Width, Bounds.Height), new SizeF(Width, Height));
                drawer.DrawPicture(Cache, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                // The printer picture is discarded, so the next screen paint records a fresh one.
                if (drawer.IsPrinter) ResetCache();
            }
        }

        public void ResetCache()
        {
            Cache = null;
        }

        public override DialogResult ShowProperties()
        {
            var form = new ViewObject2DForm();
            form.Initialize(this);
            var result = form.ShowDialog();
            CanvasEnvironment.Redraw(false);
            return result;
        }

        protected ElevationContext GetContext()
        {
            var system = GetSystem();
            if (system == null) return null;
            var contexts = system.GetElevationUtility().GetAvailableContexts(system, false);
            // Contexts are fetched again on every call and matched on SectionUUID; the first match
            // is returned.
            foreach (var context in contexts)
                if (context.GetUUID() == SectionUUID) return context;
            return null;
        }

        protected CoreSystem GetSystem()
        {
            var list = MoDrawMain.Instance.Project.GetSystems();
            // Each project entry is matched on its SystemTortatia's UUID, and that inner object is
            // returned, not the entry itself.
            foreach (var system in list)
                if (system.SystemTortatia.GetUuid() == SystemUUID)
                    return system.SystemTortatia;
            return null;
        }

        private void CalculateBounds()
        {
            // Draws the same view into a bounds-only drawer, so Bounds matches the picture
            // CreateCache records next.
            var boundsGraphics = new BoundsGraphics2D(true, null);
            Draw(boundsGraphics);
            Bounds = boundsGraphics.GetBounds();
        }

        private Image CreateCache(bool isPrinter)
        {
            CalculateBounds();
            // The printer flag is passed to the recording drawer, so the picture is drawn for the
            // target device.
            var drawer = new WMFGraphics2D
            {
                IsPrinter = isPrinter
            };
            Draw(drawer);
            drawer.Stop();
            return drawer.GetImage();
        }

        private void Draw(IGraphics2D G)
        {
            // Each enum value maps to one drawing method; any other value draws nothing.
            switch (View)
            {
                case ViewEnum.Elevation:
                    DrawElevation(G);
                    return;
                case ViewEnum.ISO:
                    DrawISO(G);
                    return;
                case ViewEnum.FrontView:
                    DrawFrontView(G);
                    return;
            }
        }

        private void DrawElevation(IGraphics2D drawer)
        {
            var context = GetContext();
            if (context == null) return;
            drawer.Save();

            // The elevation is drawn with half the drawer's current text height.
            drawer.TextHeight *= 0.5f;
            // The check is on the exact type, not subclasses. Other context types draw themselves.
            // A SectionElevationContext is drawn by its section's system. Both paths first set the
            // context on the system's elevation utility.
            if (typeof(SectionElevationContext) != context.GetType())
            {
                context.GetSystem().GetElevationUtility().SetElevationContext(context);
                context.DrawElevation(drawer);
            }

            if (typeof(SectionElevationContext) == context.GetType())
            {
                var system = context.Section.GetSystem();
                system.GetElevationUtility().SetElevationContext(context);
                system.DrawElevationC(drawer, context, 0);
                system.AddAdditionnalItems();
            }

            drawer.Restore();
        }

        private void DrawFrontView(IGraphics2D drawer)
        {
            // Only a system that is a BaseSystem can draw a front view; any other type leaves the
            // view blank.
            var system = GetSystem() as BaseSystem;
            if (system == null) return;
            system.DrawFrontView(drawer);
        }

        private void DrawISO(IGraphics2D drawer)
        {
            var context = GetContext();
            if (context == null) return;
            drawer.Save();
            // The ISO drawing draws through a Graphics2DDrawer that wraps the given drawer.
            var drawing = context.CreateISODrawing();
            var isoDrawer = new Graphics2DDrawer(drawer);
            drawing.Draw(isoDrawer);
            drawer.Restore();
        }
    }
}
