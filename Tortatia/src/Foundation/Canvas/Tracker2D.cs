/*
 * A small square handle that passes user edits on through callbacks instead of changing itself.
 * Move raises Moved with the raw mouse points, Delete raises Deleted and returns false, and
 * ShowProperties raises Properties. Paint draws the outline and an optional circled marker on
 * screen, and on every call refreshes Zone for Item2D.HitTest.
 */
using Foundation;
using Foundation.Canvas;
using System.Drawing;
using System.Windows.Forms;
using Utils.Serializer;
using Utils.UI;

namespace Foundation.Canvas
{
	public class Tracker2D : Item2D
	{
		public delegate void DeletedEventHandler();

		public delegate void MovedEventHandler(float LastX, float LastY, float X, float Y);

		public delegate void PropertiesEventHandler();

		/// <summary>
		/// Set only by the three-argument constructor, so the default constructor leaves it as the
		/// default Color.
		/// </summary>
		private readonly System.Drawing.Color ForeColor;

		[ExcludeField]
		public Tracker2D.DeletedEventHandler Deleted;

		[ExcludeField]
		public Tracker2D.MovedEventHandler Moved;

		[ExcludeField]
		public Tracker2D.PropertiesEventHandler Properties;

		public string Text;

		public System.Drawing.Color TextColor;

		/// <summary>
		/// The getter returns this tracker's own angle, but the setter writes only the parent's
		/// angle. With no parent, the assignment is ignored.
		/// </summary>
		public override float Angle
		{
			get
			{
				return base.Angle;
			}
			set
			{
				if (base.Parent != null)
				{
					base.Parent.Angle = value;
				}
			}
		}

		public Tracker2D()
		{
		}

		public Tracker2D(float X, float Y, System.Drawing.Color Color)
		{
			this.SetTracker(X, Y, 3f, 3f);
			this.ForeColor = Color;
		}

		public override bool Delete()
		{
			if (this.Deleted != null)
			{
				this.Deleted();
			}
			return false;
		}

		/// <summary>
		/// Save and Restore keep the 14-unit text height and the marker colour from leaking into
		/// later drawing.
		/// </summary>
		private void DrawMarker(IGraphics2D G)
		{
			if (this.HasMarker())
			{
				G.Save();
				G.TextHeight = 14f;
				Graphics2DExtensions.DrawCircle(G, this.PtOffset.X + this.Width / 2f, this.PtOffset.Y + this.Height / 2f, 8f, this.TextColor, System.Drawing.Color.White);
				G.SetTextColor(this.TextColor);
				G.DrawText(this.PtOffset.X + this.Width / 2f, this.PtOffset.Y + this.Height / 2f, this.Text, false, TextAlign.Center, TextAlign.Center, false);
				G.Restore();
			}
		}

		private bool HasMarker()
		{
			return !string.IsNullOrEmpty(this.Text);
		}

		public override void Move(PointF LastOrigin, PointF LastMousePoint, PointF MousePoint)
		{
			if (this.Moved != null)
			{
				this.Moved(LastMousePoint.X, LastMousePoint.Y, MousePoint.X, MousePoint.Y);
			}
		}

		public override void Paint(IGraphics2D G)
		{
			if (!G.IsPrinter)
			{
				Graphics2DExtensions.DrawRectangle(G, this.PtOffset.X, this.PtOffset.Y, this.Width, this.Height, this.IsSelected ? System.Drawing.Color.Red : this.ForeColor, System.Drawing.Color.Transparent);
				this.DrawMarker(G);
			}
			// Zone is refreshed even when printing, so hit testing uses the last painted box.
			this.Zone = new RectangleF(this.PtOffset.X, this.PtOffset.Y, this.Width, this.Height);
		}

		public void ResetMarker()
		{
			this.Text = "";
		}

		public void SetMarker(string Text, System.Drawing.Color Color)
		{
			this.Text = Text;
			this.TextColor = Color;
		}

		/// <summary>
		/// Puts X and Y so that the given point is the centre. For example, width 3 at (10, 10)
		/// gives (8.5, 8.5).
		/// </summary>
		public void SetTracker(float X, float Y)
		{
			base.X = X - this.Width / 2f;
			base.Y = Y - this.Height / 2f;
		}

		/// <summary>
		/// Width and Height must be set first because the centring reads them.
		/// </summary>
		public void SetTracker(float X, float Y, float Width, float Height)
		{
			this.Width = Width;
			this.Height = Height;
			this.SetTracker(X, Y);
		}

		public override DialogResult ShowProperties()
		{
			if (this.Properties != null)
			{
				this.Properties();
			}
			return DialogResult.OK;
		}
	}
}
