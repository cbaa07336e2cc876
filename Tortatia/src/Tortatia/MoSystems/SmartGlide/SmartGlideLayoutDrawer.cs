/*
 * Draws a plan view of a SmartGlide system onto an IGraphics2D. It draws an outline of the
 * system's width and height, then lays every carriage of every row out left to right, then adds
 * the dimensions and the system name. Draw is the entry point: it advances one shared x position
 * across all carriages and hands each carriage to DrawCarriage. DrawCarriage always calls the rail
 * step, and calls the section step only when not in rails view. The rails-view flag also decides
 * whether the carriage-length dimension is drawn, and each dimension object from the annotation
 * manager gets new endpoints on every call.
 */
using System;

using Tortatia.MoDesigner;
using Tortatia.Products;
using Tortatia.Config;

using Tortatia.Products.Shared;

using Utils.Core;
using Utils.Data;
using Utils.Windows;

using Foundation.Canvas;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideLayoutDrawer
    {
        readonly Boolean IsRailsView;
        readonly SmartGlideSystem System;

        public SmartGlideLayoutDrawer(SmartGlideSystem system, Boolean isRailsView)
        {
            
            this.System = system;
            IsRailsView = isRailsView;
        }

        public static SmartGlideLayoutDrawer Create(SmartGlideSystem system, Boolean isRailsView)
        {
            return new SmartGlideLayoutDrawer(system, isRailsView);
        }

        public void Draw(IGraphics2D drawer)
        {
            float systemX = 0F;
            drawer.DrawRectangle(0.0F, 0.0F, System.Width, System.Height);

            foreach (Row row in System.ManagerRows.Rows)
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    // Fixed carriages are pushed down by the system's distance value, while mobile
                    // ones start at the top edge.
                    float systemY = !carriage.IsMobile ? System.GetDistance() : 0;
                    DrawCarriage(drawer, systemX, systemY, carriage);
                    // x is never reset between rows, so the carriages of later rows continue on
                    // the same line instead of stacking. For example, widths 100 and 80 put
                    // carriages at x 0 and 102, and the next one at 184.
                    systemX += carriage.Width + 2; //Space between carriages
                }
            }

            DrawDimensions(drawer);
            // The name goes 4 units in, at the height of the object looked up for the system's
            // zone, minus 5, minus the distance.
            System.DrawName(drawer, 4, Utils.Core.GenericService.Get(System.GetZone()).Height - 5 - System.GetDistance());
        }

        private void DrawCarriage(IGraphics2D drawer, float x, float y, Tortatia.Products.Shared.Carriage carriage)
        {
            DrawCarriage_Rail(drawer, x, y, carriage);

            if (!IsRailsView) // Not rail view
                DrawCarriage_Sections(drawer, x, y, carriage);
        }

        private void DrawCarriage_Rail(IGraphics2D drawer, float x, float y, Tortatia.Products.Shared.Carriage carriage)
        {
            // Only mobile carriages get the two vertical rail bars.
            if (!carriage.IsMobile) return;

            // Both bars are 0.5 wide, span the full system height and are inset 2 units from each
            // side. The right bar also subtracts its own width, so a 100-wide carriage at x 0 gets
            // bars at 2 and 97.5.
            drawer.DrawRectangle(x + 2, y, 0.5, System.Height, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            drawer.DrawRectangle(x + carriage.Width - 2 - 0.5F, y, 0.5, System.Height, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
        }

        private void DrawCarriage_Sections(IGraphics2D drawer, float x, float y, Tortatia.Products.Shared.Carriage carriage)
        {
            carriage.Draw(drawer, x, y);
            // Comparing references means only the exact carriage object returned by
            // MobileCarriage(1) gets the per-section rail markings.
            if (System.MobileCarriage(1) == null) return;
            if (carriage != System.MobileCarriage(1)) return; // Only for first carriage

            foreach (Section section in carriage.Sections)
            {
                //Top Rail
                drawer.DrawRectangle(x, y, 4.5, 2, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
                // This bar starts carriage.Width + 6 to the left of x, so it covers the space
                // before the carriage and ends at x.
                drawer.DrawRectangle(x - carriage.Width - 6, y + 1.25F, carriage.Width + 6, 0.75, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
                //Bottom Rail
                drawer.DrawRectangle(x, y + section.GetHeight() - 2, 6-1.5, 2, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
                drawer.DrawRectangle(x - carriage.Width - 6, y + section.GetHeight() - 2, carriage.Width + 6, 0.75, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);

                // Each pass moves down by the section height plus the carriage's section offset,
                // so the markings follow each section's top and bottom. For example, heights 30
                // and 40 with offset 2 put the section tops at y and y + 32.
                y += section.GetHeight() + carriage.SectionOffset;
            }
        }

        /// <summary>
        /// Configures and draws up to three dimensions. The full width and the full length are
        /// always drawn, and the carriage length only outside rails view.
        /// </summary>
        private void DrawDimensions(IGraphics2D drawer)
        {

            //Horizontal dimension
            Dimension2D dimensionA = System.GetAnnotationManager().Annotations().DimFullWidth;
            dimensionA.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimensionA.PtA.Create(0, 0);
            dimensionA.PtB.Create(System.Width, 0);
            dimensionA.SetDefaultTextPosition();

            // This comes after SetDefaultTextPosition, so the 40-unit lift is applied to the
            // default position.
            dimensionA.PtText.Y -= 40;
            dimensionA.Draw(drawer);

            if (!IsRailsView)
            {
                //Vertival dimension
                Dimension2D dimensionB = System.GetAnnotationManager().Annotations().DimCarriageLength;
                dimensionB.eDimension = Dimension2D.EnumDimension.Vertical;
                // The measurement excludes the distance at both ends. For example, height 1000 and
                // distance 50 measures from 50 to 950.
                dimensionB.PtA.Create(0, System.GetDistance());
                dimensionB.PtB.Create(0, System.Height - System.GetDistance());
                dimensionB.SetDefaultTextPosition();
                // The 10-unit shift here and the 20-unit shift on the full-length label keep the
                // two vertical labels apart, left of the layout.
                dimensionB.PtText.X -= 10;
                dimensionB.IsActive = true;
                dimensionB.Draw(drawer);
            }

            //Vertival dimension
            Dimension2D dimensionC = System.GetAnnotationManager().Annotations().DimFullLength;
            dimensionC.eDimension = Dimension2D.EnumDimension.Vertical;
            dimensionC.PtA.Create(0, 0);
            dimensionC.PtB.Create(0, System.Height);
            dimensionC.SetDefaultTextPosition();
            dimensionC.PtText.X -= 20;
            dimensionC.IsActive = true;
            dimensionC.Draw(drawer);
        }
    }
}
