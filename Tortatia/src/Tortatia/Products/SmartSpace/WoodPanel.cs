using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// The wood facing in front of a mechanical carriage's end panel, in the chosen wood colour.
    /// The panel part itself is quoted with its wood by the end panel.
    /// </summary>
    public class WoodPanel : Product
    {
        public double Depth => 0.75;

        public double Height { get; set; }

        public bool IsMobile { get; set; }

        public double Width { get; set; }

        public string WoodColor { get; set; }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(Location.X, Location.Y, Width, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            drawer.DrawRectangle(0, 0, Width, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y, Location.Z);
            drawer.SetMaterial(WoodPanelChart.GetWoodPanelDescription(WoodColor).Material3D);
            drawer.DrawCube(Width, Depth, Height);
            drawer.Restore();
        }
    }
}
