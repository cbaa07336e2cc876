using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;

namespace Tortatia.MoParts
{
    /// <summary>
    /// A part of a shelf: its size, the product code and colour it goes into the bill of materials
    /// with, and its front, side and 3D drawings.
    /// </summary>
    public interface IPart
    {
        float Depth { get; set; }

        string PartColor { get; set; }

        string PartInstall { get; set; }

        void Calculate(BOM BOM);

        void DrawFront(IGraphics2D G, float X, float Y);

        void DrawSide(IGraphics2D G, float X, float Y);

        string GetProduct();

        void Render(IDrawer3D G3D);

        void SetSize(float Width, float Depth, float Height = 0);
    }
}
