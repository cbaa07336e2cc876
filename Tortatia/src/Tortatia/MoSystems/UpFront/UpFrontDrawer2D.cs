/*
 * Draws 2D views of an up-front unit. The front view is a rectangular frame with one horizontal
 * band, placed at a height that GetPositionY chooses from whether the system has electrical
 * options. The side view is one closed seven-point polygon.
 */
using Foundation.Canvas;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;
using Utils.Core;
using System.Drawing;

namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontDrawer2D
  {
    private const float WIDTH = 0.625f;
    private const float HEIGHT = 0.75f;

    public static void DrawFront(IGraphics2D G,
      BaseSystem system,
      float     x,
      float     y,
      float     width,
      float     height)
    {
      // Posts are 0.625 wide and rails 0.75 tall, so the opening is width − 1.25 by height − 1.5.
      // The 6.8125-tall band starts 34.75 below y, or 40.625 with electrical options.
      G.DrawRectangle(x, y, WIDTH, height, System.Drawing.Color.Black, System.Drawing.Color.DarkGray);
      G.DrawRectangle(x + width - WIDTH, y, WIDTH, height, System.Drawing.Color.Black, System.Drawing.Color.DarkGray);
      G.DrawRectangle(x, y, width, HEIGHT, System.Drawing.Color.Black, System.Drawing.Color.DarkGray);
      G.DrawRectangle(x, y + height - HEIGHT, width, HEIGHT, System.Drawing.Color.Black, System.Drawing.Color.DarkGray);
      G.DrawRectangle(x, y + GetPositionY(system), width, 6.8125f, System.Drawing.Color.Black, System.Drawing.Color.DarkGray);
    }

    public static void DrawSide(IGraphics2D G,
      float     x,
      float     y,
      float     upfrontDepth,
      float     carriageHeight,
      float     panelDepth)
    {
      GenericCollection<PointF> _Coords = new GenericCollection<PointF>();

      float _UpFrontHeight = 1.25f;
      float _UpFrontDepth = panelDepth + _UpFrontHeight;

      // With x = y = 0, upfrontDepth 12, carriageHeight 30 and panelDepth 24, the points are
      // (0,0), (17,0), (17,30), (37.25,30), (37.25,40), (12,40) and (0,3.5). The base reaches
      // panelDepth + 1.25 past upfrontDepth.
      _Coords.Add(new PointF(x, y));
      _Coords.Add(new PointF(x + upfrontDepth + 5, y));
      _Coords.Add(new PointF(x + upfrontDepth + 5, y + carriageHeight));
      _Coords.Add(new PointF(x + upfrontDepth + _UpFrontDepth, y + carriageHeight));
      _Coords.Add(new PointF(x + upfrontDepth + _UpFrontDepth, y + carriageHeight + 10));
      _Coords.Add(new PointF(x + upfrontDepth, y + carriageHeight + 10));
      _Coords.Add(new PointF(x, y + 3.5f));

      G.DrawPolygon(_Coords, Color.Black, Color.White);
    }

    public static float GetPositionY(BaseSystem system)
    {
      return ElectricalOptionsCommand.HasElectricalOptions(system) ? 34.75f + 5.875f : 34.75f;
    }
  }
}
