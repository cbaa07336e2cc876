/*
 * Renders a plan view of a QuadraL system onto a 2D graphics surface. Draw is the single entry
 * point and paints in order: the system outline, each carriage laid left to right with its rails
 * and (unless only rails are shown) its sections, then the dimensions and the system name, so
 * later items lie over earlier ones. The system object supplies every size, the carriage list and
 * the annotation dimensions, and those dimensions are changed in place on each draw.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;
using Color = System.Drawing.Color;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLLayoutDrawer
    {
        /// <summary>
        /// When true, only the outline, rails, outer dimensions and name are drawn; section drawing
        /// and the carriage-length dimension are skipped.
        /// </summary>
        readonly bool IsRailsView;
        readonly QuadraLSystem System;

        public QuadraLLayoutDrawer(
            QuadraLSystem System,
            bool IsRailsView)
        {
            this.System     = System;
            this.IsRailsView = IsRailsView ;
        }

        public static QuadraLLayoutDrawer Create(
            QuadraLSystem aSystem,
            bool IsRailsView)
        {
            return
                new QuadraLLayoutDrawer(
                    aSystem,
                    IsRailsView);
        }

        public void Draw(
            IGraphics2D G)
        {
            // Running left edge of the next carriage; each carriage advances it by its width plus
            // a 2-unit gap, so widths 100 and 120 are placed at X = 0 and X = 102, and a third
            // would start at 224.
            float X = 0;

            G.DrawRectangle(0, 0, System.Width, System.Height);

            foreach (Row row in System.ManagerRows.Rows)
                foreach (Carriage carriage in row.Carriages)
                {
                    // Mobile carriages start at the top edge, while fixed carriages are pushed
                    // down by the system's distance value.
                    this.DrawCarriage(
                        G,
                        X,
                        carriage.IsMobile ? 0 : System.GetDistance(),
                        carriage);
                    X += carriage.Width + 2f;
                }

            this.DrawDimensions(G);

            // The name goes 4 units from the left, at Y equal to the zone height minus 5 minus the
            // system distance.
            System.DrawName(
                G,
                4f,
                GenericService.Get(System.GetZone()).Height - 5f - System.GetDistance());
        }

        private void DrawCarriage(
            IGraphics2D G,
            float X,
            float Y,
            Carriage Carriage)
        {
            DrawCarriage_Rail(
                G,
                X,
                Y,
                Carriage);

            if (!this.IsRailsView)
            {
                DrawCarriage_Sections(
                    G,
                    X,
                    Y,
                    Carriage);
            }
        }

        private void DrawCarriage_Rail(
            IGraphics2D G,
            float X,
            float Y,
            Carriage Carriage)
        {
            // Only mobile carriages get rails: two 0.5-wide, full-height bars inset 2 units from
            // each side, so a carriage of width 100 at X = 0 has rails at 2 and 97.5.
            if (Carriage.IsMobile)
            {
                G.DrawRectangle(X + 2f, Y, 0.5, System.Height, Color.Black, Color.Black);
                G.DrawRectangle(X + Carriage.Width - 2f - 0.5f, Y, 0.5, System.Height, Color.Black, Color.Black);
            }
        }

        private void DrawCarriage_Sections(
            IGraphics2D G,
            float X,
            float Y,
            Carriage Carriage)
        {
            Carriage.Draw(G, X, Y);

            // Extra markers are drawn only for the carriage returned by MobileCarriage(1). For
            // each of its sections, a 4.5 x 2 block and a thin bar reaching Carriage.Width + 6
            // units to the left of X mark the top and the bottom, and Y then steps past the
            // section height plus the carriage's section offset.
            if (System.MobileCarriage(1) != null &&
                Carriage == System.MobileCarriage(1))
            {
                foreach (Section section in Carriage.Sections)
                {
                    G.DrawRectangle(X, Y, 4.5, 2, Color.Black, Color.Black);
                    G.DrawRectangle(X - Carriage.Width - 6f, Y + 1.25f, Carriage.Width + 6f, 0.75, Color.Black, Color.Black);
                    G.DrawRectangle(X, Y + section.GetHeight() - 2f, 4.5, 2, Color.Black, Color.Black);
                    G.DrawRectangle(X - Carriage.Width - 6f,
                                    Y + section.GetHeight() - 2f,
                                    Carriage.Width + 6f,
                                    0.75,
                                    Color.Black,
                                    Color.Black);
                    Y += section.GetHeight() + Carriage.SectionOffset;
                }
            }
        }

        private void DrawDimensions(
            IGraphics2D G)
        {
            // The three dimension objects belong to the system's annotation manager and are
            // reconfigured on every call; their labels are moved from the default position by -40
            // in Y, -10 in X and -20 in X respectively.
            Dimension2D dim = this.System.GetAnnotationManager().Annotations().DimFullWidth;
            dim.eDimension = Dimension2D.EnumDimension.Horizontal;
            dim.PtA.Create(0, 0);
            dim.PtB.Create(this.System.Width, 0);
            dim.SetDefaultTextPosition();
            dim.PtText.Y -= 40f;
            dim.Draw(G);

            if (!this.IsRailsView)
            {
                Dimension2D dim2 = this.System.GetAnnotationManager().Annotations().DimCarriageLength;
                dim2.eDimension = Dimension2D.EnumDimension.Vertical;
                dim2.PtA.Create(0, System.GetDistance());
                dim2.PtB.Create(0, System.Height - System.GetDistance());
                dim2.SetDefaultTextPosition();
                dim2.PtText.X -= 10f;
                dim2.IsActive = true;
                dim2.Draw(G);
            }

            Dimension2D dim1 = this.System.GetAnnotationManager().Annotations().DimFullLength;
            dim1.eDimension = Dimension2D.EnumDimension.Vertical;
            dim1.PtA.Create(0, 0);
            dim1.PtB.Create(0, System.Height);
            dim1.SetDefaultTextPosition();
            dim1.PtText.X -= 20f;
            dim1.IsActive = true;
            dim1.Draw(G);
        }
    }
}
