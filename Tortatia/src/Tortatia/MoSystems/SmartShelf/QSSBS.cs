/*
 * Supplies a product code and a slotted-face model for a part sized by Width and Height.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartShelf
{
  public class QSSBS : Part
  {
    public override string GetProduct()
    {
      // Width is floored first, so a Width of 36.9 gives QS.SBS/36.00.
      return string.Format( "QS.SBS/{0:0.00}", System.Math.Floor( Width ) );
    }

    public override void Render( IDrawer3D drawer )
    {
      var mesh = new Mesh3();
      mesh.AddSlottedFaces( Width, new double[] { 0, Height - 1.5, Height - 0.312, Height }, 100.0 / 1000.0, 1, 0, 0, 0, 90, 0, 90 );
      mesh.Render( drawer );
    }
  }
}
