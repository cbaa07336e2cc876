/*
 * Routes mouse input to a move tool, a pan tool or a no-op tool, chosen by the button pressed;
 * moves and releases go to the tool chosen at the last press.
 */
using System.Windows.Forms;

namespace Foundation.Canvas
{
	public class MultiTool2D : Tool2D 
	{
		protected Tool2D CurrentTool = new Tool2D();
		protected Tool2D None = new Tool2D();
		protected MoveTool2D Normal = new MoveTool2D();
		protected PanSubTool2D Pan = new PanSubTool2D();

		public override void MouseDblClick(float X, float Y)
		{
			this.Viewer.MainObject.GetSelectedObject().RaiseDoubleClick(X, Y);
		}

		public override void MouseDown(float X, float Y, MouseButtons Buttons)
		{
			switch (Buttons)
			{
				case MouseButtons.Left:
					CurrentTool = Normal;
					break;
				case MouseButtons.Middle:
					CurrentTool = Pan;
					break;
				default:
					CurrentTool = None;
					break;
			}
			
			CurrentTool.MouseDown(X, Y, Buttons);
		}

		public override void MouseMove(float X, float Y, MouseButtons Buttons)
		{
			CurrentTool.MouseMove(X, Y, Buttons);
		}

		public override void MouseUp(float X, float Y, MouseButtons Buttons)
		{
			CurrentTool.MouseUp(X, Y, Buttons);
		}

		/// <summary>
		/// Must run before use so every sub-tool shares the viewer and the pan tool can reset the
		/// current tool when it finishes.
		/// </summary>
		public override void SetViewer(Viewer Viewer)
		{
			base.SetViewer(Viewer);
			Normal.SetViewer(Viewer);
			Pan.SetViewer(Viewer);
			None.SetViewer(Viewer);
			Pan.FinishedEvent += new PanSubTool2D.FinishedEventEventHandler(FinishedEvent);
		}

		protected void FinishedEvent()
		{
			// After panning ends, further moves and releases are ignored until the next press.
			CurrentTool = None;
		}


	}
}
