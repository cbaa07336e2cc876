/*
 * Builds the shelf's 3D model in one mesh and renders the mesh once. The mesh holds a slotted top
 * face, a profile extruded along Width, and two side end pieces at 0 and at Width. The profile and
 * side outlines are traced from Depth and Height with fixed insets.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;

namespace Tortatia.MoSystems.SmartShelf
{
  public class QSCSH : Part
  {
    public override void Render( IDrawer3D drawer )
    {
      var mesh = new Mesh3();
      RenderShelf( mesh );
      RenderProfile( mesh );
      RenderSides( mesh );
      mesh.Render( drawer );
    }

    private void RenderSides( Mesh3 mesh )
    {
      mesh.AddExtrusion(
        GetPath2DSide().GetVertices(),
        0, 0, 0, 90, 0, 0
      );
      mesh.AddExtrusion(
        GetPath2DSide().GetVertices(),
        0, Width, 0, 90, 0, 0
      );
    }

    private void RenderProfile( Mesh3 mesh )
    {
      mesh.AddExtrusionSlim(
        GetPath2D().GetVertices(),
        Width, 0, Width, 0, 90, 0, 0
      );
    }

    private void RenderShelf( Mesh3 mesh )
    {
      // These offsets split the depth into bands at 0.95 and 1.67 in from each edge, so Depth must
      // exceed 3.34 for them to stay in ascending order.
      mesh.AddSlottedFaces( Width, new double[] { 0, 0.95, 1.67, Depth - 1.67, Depth - 0.95, Depth }, 78.0f / 1000.0f, 1, 0, Width, Height, 0, 0, -90 );
    }

    private SketchPath GetPath2D()
    {
      var path = new SketchPath();
      // The outline runs from a small return lip at the front, around the full Depth by Height
      // rectangle, to a matching lip at the back.
      path.Add( 0.3125f, 0.375f );
      path.Add( 0.625f, 0.375f );
      path.Add( 0.625f, 0 );
      path.Add( 0, 0 );
      path.Add( 0, Height );
      path.Add( Depth, Height );
      path.Add( Depth, 0 );
      path.Add( Depth - 0.625f, 0 );
      path.Add( Depth - 0.625f, 0.375f );
      path.Add( Depth - 0.3125f, 0.375f );
      return path;
    }

    private SketchPath GetPath2DSide()
    {
      var path = new SketchPath();
      // The side outline is 0.3125 wider at each end along the top than along its bottom edge,
      // which sits 0.0625 up.
      path.Add( 0.71875f, Height );
      path.Add( 1.03125f, 0.0625f );
      path.Add( Depth - 1.03125f, 0.0625f );
      path.Add( Depth - 0.71875f, Height );
      return path;
    }
  }
}
