/*
 * Printable page for one system shown in one elevation context. Print temporarily switches the
 * core system's elevation utility to this page's context. It can optionally draw the page layout
 * and fit the view to the padded bounds. It then draws the system through an
 * ElevationSystemRefGroup and puts the previous context back.
 */
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class ElevationPage : GenericPage
    {
        protected readonly ElevationContext Context;
        protected readonly SystemRef SystemRef;

        public ElevationPage(SystemRef system, ElevationContext context)
        {
            SystemRef = system;
            Context = context;
        }

        public override string GetName()
        {
            // Example: a system named S1 shown in context Front gives "Elevation System S1 -
            // Front".
            return $"Elevation System {SystemRef.GetName()} - {Context.GetName()}";
        }

        public override void Print(IGraphics2D drawer, Utils.Core.Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            var group = new ElevationSystemRefGroup(SystemRef);
            InitializeRoom();

            var coreSystem = SystemRef.GetCoreSystem<CoreSystem>();
            // If no core system is found, nothing is printed, not even the layout.
            if (coreSystem != null)
            {
                var originalContext = coreSystem.GetElevationUtility().CurrentContext;
                // The context is swapped so group.Draw renders this page's view, and it is set
                // back afterwards so the context in use before printing is kept.
                coreSystem.GetElevationUtility().CurrentContext = Context;

                if (showExtra)
                {
                    PrintLayout(drawer, matrix, margins, "Elevation View",
                        $"SYSTEM {SystemRef.GetName()} - {Context.GetName()}", false);
                    coreSystem.GetElevationSize(coreSystem.GetElevationUtility().CurrentContext);
                    var bounds = group.GetBounds();
                    // The bounds are grown by 15 through IncreaseRect before the matrix is fitted
                    // into the inner margins, leaving room around the drawing.
                    bounds = Utils.Geometry.GeometryService.IncreaseRect(bounds, 15f);
                    ConfigMatrix(matrix, GetInnerMargins(margins), bounds);
                }
                drawer.Save();   //need to protect de layout config matrix if not deforming OBJ-scale
                drawer.MultipleMatrix(matrix);
                drawer.SetOriginMatrix();
                group.Draw(drawer);

                coreSystem.GetElevationUtility().CurrentContext = originalContext;

                // Restore runs only inside the branch, matching the Save above.
                drawer.Restore();
            }
        }
    }
}
