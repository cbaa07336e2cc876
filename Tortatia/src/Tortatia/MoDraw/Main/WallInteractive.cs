/*
 * Opens the dialogs behind a wall's length and angle dimension edits, then clears the room's
 * markers and redraws whatever the outcome.
 */
using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
  public class WallInteractive
  {
    private readonly Wall CurrentWall;

    public WallInteractive(Wall Wall)
    {
      CurrentWall = Wall;
    }

    /// <summary>
    /// SecondWall is whatever GetNextWall returns. The dialog's result is not checked here.
    /// </summary>
    public void SetAngle()
    {
      WallAngleForm Form = new WallAngleForm
      {
        FirstWall = CurrentWall
      };

      Form.SecondWall = Form.FirstWall.Operations.GetNextWall();

      Form.ShowDialog();

      MoDrawMain.Instance.Project.CurrentRoom.ResetMarker();
      CanvasEnvironment.Redraw(false);
    }

    public void SetDimension()
    {
      WallDimensionForm Form = new WallDimensionForm
      {
        CurrentWall = CurrentWall
      };

      // Markers are set and drawn before the modal dialog opens, so the endpoints show as A and B
      // while it is open.
      CurrentWall.MovePtA.SetMarker("A", System.Drawing.Color.Blue);
      CurrentWall.MovePtB.SetMarker("B", System.Drawing.Color.Red);
      CanvasEnvironment.Redraw(false);

      Form.Dimension = CurrentWall.Width;
      Form.SetNextMarkerC();

      if(Form.ShowDialog() == DialogResult.OK)
      {
        // Applied only on OK, with the dialog's length, end-point choice and third-point option.
        CurrentWall.Operations.SetDimension(Form.Dimension, Form.MoveEndPoint, Form.chkThirdPoint.Checked);
      }

      MoDrawMain.Instance.Project.CurrentRoom.ResetMarker();
      CanvasEnvironment.Redraw(false);
    }
  }
}
