/*
 * Draws the back panel as one box 1 thick, centred on the origin across its thickness, Width wide
 * and Height tall.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartShelf
{
  public class SmartShelfBackPanel : Part
  {
    public override void Render( IDrawer3D G3D )
    {
      G3D.DrawCube( -0.5, 0, 0, 1, Width, Height );
    }
  }
}
