/*
 * Draws the elevation of one UpFront section of a generic system: a front view at the origin, a
 * side view to its right, and a floor line under both, with dimensions and a legend. DrawElevation
 * lays the views out left to right. It moves x by the carriage width plus 50, then by the section
 * height plus 50. Select registers this context with the system's elevation utility.
 */
using DrawingNET;
using Foundation.Canvas;
using Tortatia.MoSystems.UpFront;
namespace Tortatia.Products.Shared
{
    public class UpFrontElevationContext : ElevationContext
    {
        private readonly GenericSystem m_System;
        private readonly UpFrontSection UpFrontSection;
        public UpFrontElevationContext(GenericSystem system, UpFrontSection upFrontSection)
        {
            m_System = system;
            UpFrontSection = upFrontSection;
            Section = UpFrontSection.GetSection();
            IsZone = true;
        }
        public override DrawingNET.Drawing CreateISODrawing()
        {
            return new DrawingNET.Drawing();
        }
        /// <summary>
        /// Worked layout: with a carriage width of 36 and a section height of 90, the side view
        /// starts at x = 86, and the floor line ends and the legend is drawn at x = 226. The shared
        /// legend is cleared first so it starts empty for this drawing.
        /// </summary>
        public override void DrawElevation(IGraphics2D G)
        {
            float x = 0f;
            Legend.Instance.Clear();
            DrawElevationFront(G, x, 0f);
            DrawElevationFrame(G, x, 0f);
            DrawElevationHandle(G, x, 0f);
            DrawElevationDimensionHeight(G, x, 0f);
            x += UpFrontSection.GetSection().Carriage.Width + 50f;
            DrawElevationSide(G, x, 0f);
            x += UpFrontSection.GetSection().Height + 50f;
            DrawElevationFloor(G, x, 0f);
            Legend.Instance.Draw(G, x, 90f);
        }
        /// <summary>
        /// A set Name wins. Otherwise the name is "SpaceFront " plus the section's UpFront name,
        /// and with no section it falls back to Name even if that is empty.
        /// </summary>
        public override string GetName()
        {
            if (!string.IsNullOrEmpty(Name))
            {
                return Name;
            }
            if (UpFrontSection.GetSection() != null)
            {
                return "SpaceFront " + UpFrontSection.GetSection().GetUpFrontName();
            }
            return Name;
        }
        public override bool HasDoubleFace()
        {
            return false;
        }
        public override bool IsDoubleFace()
        {
            return false;
        }
        public override void Select()
        {
            m_System.GetElevationUtility().SetElevationContext(this);
        }
        /// <summary>
        /// Measures from the floor height up to the floor height plus the UpFront height, offset 10
        /// to the left of x.
        /// </summary>
        private void DrawElevationDimensionHeight(IGraphics2D G, float x, float y)
        {
            Dimension2D dimension = new Dimension2D
            {
                eDimension = Foundation.Canvas.Dimension2D.EnumDimension.Vertical
            };
            dimension.PtA.Create(x, Section.GetSystem().GetFloorHeight());
            dimension.PtB.Create(x, Section.GetSystem().GetFloorHeight() + UpFrontSection.GetUpFrontHeight());
            dimension.SetDefaultTextPosition();
            dimension.PtOffset.X = -10f;
            dimension.PtOffset.Y = 0f;
            dimension.Draw(G);
        }
        /// <summary>
        /// A 0.5-high band just below y = 0, running from 0 to x, so it spans every view drawn
        /// before it.
        /// </summary>
        private void DrawElevationFloor(IGraphics2D G, float x, float y)
        {
            G.DrawRectangle(0.0, -0.5, x, 0.5, System.Drawing.Color.Black, System.Drawing.Color.Black);
        }
        private void DrawElevationFrame(IGraphics2D G, float x, float y)
        {
            FrontRearPanel frontPanel = UpFrontSection.GetSection().Carriage.FrontPanel;
            UpFrontDrawer2D.DrawFront(G, Section.GetSystem(), x, y + Section.GetSystem().GetFloorHeight(), frontPanel.GetWidth(), frontPanel.Height);
        }
        /// <summary>
        /// Comments are switched off only for this call and are then set to true, not restored to
        /// their earlier value. The handle drawing does the same.
        /// </summary>
        private void DrawElevationFront(IGraphics2D G, float x, float y)
        {
            CanvasOptions.Main.ShowComments = false;
            m_System.DrawElevationA(G, x, false);
            CanvasOptions.Main.ShowComments = true;
        }
        private void DrawElevationHandle(IGraphics2D G, float x, float y)
        {
            Carriage carriage = UpFrontSection.GetSection().Carriage;
            CanvasOptions.Main.ShowComments = false;
            carriage.FrontPanel.DrawHandle(G, carriage, x, Section.GetSystem().GetFloorHeight(), carriage.IsDoubleFace);
            CanvasOptions.Main.ShowComments = true;
        }
        /// <summary>
        /// Sets the system's elevation side to SIDE_B, which stays set after the call.
        /// </summary>
        private void DrawElevationSide(IGraphics2D G, float x, float y)
        {
            Section section = UpFrontSection.GetSection().Carriage.Sections.First;
            FrontRearPanel frontPanel = UpFrontSection.GetSection().Carriage.FrontPanel;
            section.GetSystem().ElevationSide = BaseSystem.SideEnum.SIDE_B;
            section.GetSystem().DrawElevationC(G, x, false, section, GroupShelf.Side.Left);
            // x2 is the left edge of the UpFront depth in the side view. With x = 86, an extra
            // front of 2, a panel depth of 1 and an UpFront depth of 13, x2 = 70. The first
            // dimension then spans 70 to 83, and the second, drawn with a larger offset, spans 70
            // to 84.
            float x2 = x - section.Carriage.ExtraFront - frontPanel.Depth - UpFrontSection.GetUpFrontDepth();
            Dimension2D dimension = new Dimension2D
            {
                eDimension = Foundation.Canvas.Dimension2D.EnumDimension.Horizontal
            };
            dimension.PtA.Create(x2, section.GetSystem().GetFloorHeight() + UpFrontSection.GetUpFrontHeight());
            dimension.PtB.Create(x2 + UpFrontSection.GetUpFrontDepth(), section.GetSystem().GetFloorHeight() + UpFrontSection.GetUpFrontHeight());
            dimension.SetDefaultTextPosition();
            dimension.PtOffset.X = 0f;
            dimension.PtOffset.Y = 5f;
            dimension.Draw(G);
            dimension = new Dimension2D
            {
                eDimension = Foundation.Canvas.Dimension2D.EnumDimension.Horizontal
            };
            dimension.PtA.Create(x2, section.GetSystem().GetFloorHeight() + UpFrontSection.GetUpFrontHeight());
            dimension.PtB.Create(x2 + UpFrontSection.GetUpFrontDepth() + frontPanel.Depth, section.GetSystem().GetFloorHeight() + UpFrontSection.GetUpFrontHeight());
            dimension.SetDefaultTextPosition();
            dimension.PtOffset.X = 0f;
            dimension.PtOffset.Y = 10f;
            dimension.Draw(G);
        }
    }
}
