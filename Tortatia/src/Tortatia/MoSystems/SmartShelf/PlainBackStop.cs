/*
 * Draws the back stop as one box 0.5 thick, Width wide and Height tall at the part origin.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartShelf
{
  public class PlainBackStop : Part
  {
    public override void Render( IDrawer3D G3D )
    {
      G3D.DrawCube( 0, 0, 0, 0.5f, Width, Height );
    }
  }
}
