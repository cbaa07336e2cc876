/*
 * Draws an industrial drawer in 2D (front and side views) and in 3D from its Width, Depth and
 * Height. Cap and handle geometry is loaded once from embedded STEP and DWG resources in the
 * static constructor and shared by every instance. Render draws the front face, then the handle
 * with its end caps, then an open box. Each drawing routine wraps its transforms in Save/Restore
 * pairs so the caller's transform is back where it started afterwards. Most measurements are fixed
 * insets from the properties; for example, the front is 1.25 narrower than Width.
 */
using Tortatia.Products.Shared;
using System.IO;
using System.Drawing;
using Foundation.Drawing3D;
using Foundation.Canvas;
using Foundation.Platform;
using Foundation.Drawing;

namespace Tortatia.MoSystems.SmartShelf
{
  public class IndustrialDrawer
  {
    private static readonly IDrawable3D CapLeft;
    private static readonly IDrawable3D CapRight;
    private static readonly IDrawable3D Handle;

    private static readonly IDrawable2D CapLeft2D;
    private static readonly IDrawable2D CapRight2D;

    public float Width { get; set; }
    public float Depth { get; set; }
    public float Height { get; set; }

    /// <summary>
    /// Runs once before first use of the type; an exception while loading here makes the whole type
    /// unusable.
    /// </summary>
    static IndustrialDrawer()
    {
      CapLeft   = Factory.LoadSTEP( new MemoryStream( Tortatia.MoDraw.TortatiaResources.C16_127_001_STEP ) );
      CapRight  = Factory.LoadSTEP( new MemoryStream( Tortatia.MoDraw.TortatiaResources.C16_127_002_STEP ) );
      Handle    = Factory.LoadSTEP( new MemoryStream( Tortatia.MoDraw.TortatiaResources.ID_406_001_XXX_STEP ) );
      CapLeft2D  = Factory.LoadDWG( new MemoryStream( Tortatia.MoDraw.TortatiaResources.C16_127_001_DWG ) );
      CapRight2D = Factory.LoadDWG( new MemoryStream( Tortatia.MoDraw.TortatiaResources.C16_127_002_DWG ) );
    }

    public void DrawFront( IGraphics2D drawer )
    {
      // The front is 1.25 narrower than Width: a Width of 24 gives a front 22.75 wide.
      var w = Width - 1.25f;
      drawer.Save();
      // The second Save lets the first Restore undo the move to the top edge before the caps are
      // positioned from the origin.
      drawer.Save();
      drawer.DrawRectangle( 0, 0, w, Height - 0.3, Color.Black, Color.White );
      drawer.Translate( 0, Height - 0.3f );
      // Three lines at 0.5, 1.0 and 1.5 below the top edge, each inset 1 from both sides.
      drawer.DrawLine( 1.0f, -0.5f, w - 1.0f, -0.5f );
      drawer.DrawLine( 1.0f, -1.0f, w - 1.0f, -1.0f );
      drawer.DrawLine( 1.0f, -1.5f, w - 1.0f, -1.5f );
      drawer.Restore();
      drawer.Translate( 0, Height );
      // Caps are drawn only when their DWG loaded to a non-null value; the right cap is shifted
      // across by the front width.
      CapLeft2D?.Draw( new ExtensionDrawer( drawer ) );
      drawer.Translate( w, 0 );
      CapRight2D?.Draw( new ExtensionDrawer( drawer ) );

      drawer.Restore();
    }

    public void DrawSide( IGraphics2D drawer )
    {
      drawer.Save();

      drawer.DrawRectangle( 0, 0, Depth, Height - 0.3, Color.Black, Color.White );

      drawer.Restore();
    }

    public void Render( IDrawer3D drawer )
    {
      drawer.Save();
      RenderFace( drawer );
      RenderHandle( drawer );
      RenderBox( drawer );
      drawer.Restore();
    }

    private void RenderBox( IDrawer3D drawer )
    {
      // The box is inset 0.625 on each side (1.25 in total), starts 0.75 back, and is 0.5 shorter
      // than Height, matching the translate below.
      var w = Width - 1.25;
      var d = Depth - 0.75;
      var h = Height - 0.5;
      drawer.Save();
      drawer.Translate( 0.625, 0.75, 0 );
      // Five faces are drawn: bottom, front, back, left and right; the top stays open.
      drawer.DrawFace( new Vertex3( 0, 0, 0 ), new Vertex3( w, 0, 0 ), new Vertex3( w, d, 0 ), new Vertex3( 0, d, 0 ) );
      drawer.DrawFace( new Vertex3( 0, 0, 0 ), new Vertex3( w, 0, 0 ), new Vertex3( w, 0, h ), new Vertex3( 0, 0, h ) );
      drawer.DrawFace( new Vertex3( 0, d, 0 ), new Vertex3( w, d, 0 ), new Vertex3( w, d, h ), new Vertex3( 0, d, h ) );
      drawer.DrawFace( new Vertex3( 0, 0, 0 ), new Vertex3( 0, d, 0 ), new Vertex3( 0, d, h ), new Vertex3( 0, 0, h ) );
      drawer.DrawFace( new Vertex3( w, 0, 0 ), new Vertex3( w, d, 0 ), new Vertex3( w, d, h ), new Vertex3( w, 0, h ) );
      drawer.Restore();
    }

    private void RenderHandle( IDrawer3D drawer )
    {
      var depth = -0.25;
      var pivotHeight = Height - 0.625;
      drawer.Save();
      drawer.Save();
      drawer.SetOrigin( Width / 2.0, depth, pivotHeight, 90, 90, 0 );
      // Stretches the handle model along its length: the scale is 1 at Width 48 (48 - 4.125 =
      // 43.875) and 0.5 at Width 26.0625.
      var scaleFactor = ( Width - 4.125 ) / 43.875;
      drawer.Scale( 1d, 1d, scaleFactor );
      Handle.Render( drawer );
      drawer.Restore();
      drawer.Save();
      // The caps sit 1.9 in from each side, rotated in opposite directions, at the same depth and
      // height as the handle.
      drawer.SetOrigin( 1.9, depth, pivotHeight, 90, -90, 0 );
      CapLeft.Render( drawer );
      drawer.Restore();
      drawer.Save();
      drawer.SetOrigin( Width - 1.9, depth, pivotHeight, 90, 90, 0 );
      CapRight.Render( drawer );
      drawer.Restore();
      drawer.Restore();
    }

    private void RenderFace( IDrawer3D drawer )
    {
      drawer.Save();
      drawer.SetOrigin( 0.625, 0.425, 0.1, 90, 90, 0 );
      // The profile is extruded across Width - 1.25, the same width as the box and the 2D front.
      drawer.DrawExtrusion(
        new Vertex3[]
        {
          new Vertex3( 0, 0, 0 ),
          new Vertex3( 0.56, 0.0, 0.0 ),
          new Vertex3( 0.56, Height - 1.3, 0.0 ),
          new Vertex3( 0.5, Height - 1.3, 0.0 ),
          new Vertex3( 0.5, Height - 2.2, 0.0 ),
          new Vertex3( 0.0, Height - 2.54, 0.0 ),
        },
        Width - 1.25,
        true,
        true
      );
      drawer.Restore();
    }
  }
}
