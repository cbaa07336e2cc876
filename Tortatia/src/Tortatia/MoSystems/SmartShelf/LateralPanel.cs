/*
 * Draws a side panel as one box that is Depth deep, 0.1 thick and Height tall, offset by -0.5 on
 * the second axis.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartShelf
{
  public class LateralPanel : Part
  {
    public override void Render( IDrawer3D G3D )
    {
      G3D.DrawCube( 0, -0.5, 0, Depth, 100.0f / 1000.0f, Height );
    }
  }
}
