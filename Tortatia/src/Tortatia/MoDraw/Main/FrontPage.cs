/*
 * Prints the front elevation of one system as a page. Print makes the page's room current and
 * resolves the referenced system. When showExtra is set, it draws the border and title block and
 * fits the current section's elevation into the space above them. It then draws the elevation.
 */
using System.Windows;
using S = System;
using System.Drawing;
using Foundation.Windows;
using Foundation.Canvas;
using Utils.Core;
using Utils.Geometry;
using Tortatia.Products.Shared;
using System.Drawing.Printing;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class FrontPage : GenericPage
    {
        protected readonly SystemRef System;


        public FrontPage(SystemRef system)
        {
            System = system;
        }

        public override string GetName()
        {
            return "Front System " + System.GetName();
        }

        public override void Print(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            InitializeRoom();

            BaseSystem system = SystemRef.GetCoreSystem<BaseSystem>(System);

            // An unresolved system prints nothing, not even the layout.
            if (system == null)
                return;

            ElevationContext Context = system.GetElevationUtility().CurrentContext;

            if (showExtra)
            {
                PrintLayout(drawer, matrix, margins, "Front View", "SYSTEM " + System.GetName(), false);

                RectangleF SystemRect = system.GetElevationFullSize(system.GetElevationUtility().GetCurrentSection());
                // Only the elevation's width and height are kept, with the origin moved to 0,0,
                // before IncreaseRect is applied with 15.
                RectangleF RelRect = new RectangleF(0, 0, SystemRect.Width, SystemRect.Height);

                RelRect = GeometryService.IncreaseRect(RelRect, 15);

                ConfigMatrix(matrix, GetInnerMargins(margins), RelRect);
            }

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();

            system.DrawElevationFull(drawer);

            // Restores the elevation context captured before drawing, so printing leaves the
            // elevation state as it was.
            system.GetElevationUtility().CurrentContext = Context;

            drawer.Restore();
        }
    }
}
