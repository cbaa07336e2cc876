/*
 * Base canvas object holding a location, size, rotation and origin, from which a transform is
 * rebuilt on every Matrix read. GetMatrix chains that transform through the Parent objects.
 * GetPoint and GetAbsolutePoint use it to convert between surface and local coordinates for hit
 * testing, moving and linked points. Draw applies the transform and calls the overridable Paint,
 * then adds the selection frame and lock marker when not printing. Many virtual members are empty
 * hooks for subclasses.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Foundation.Drawing3D;
using Utils;
using Utils.AddIns;
using Utils.Core;

namespace Foundation.Canvas
{
	public class Object2D : BaseObject, ICustomObject
	{
		#region Position/Size
		public Object2D Parent { get; set; }
		public bool IsActive = true;
		public bool IsVisible = true;
		public bool IsMoving;
	    public bool IsLocked;

        public virtual bool IsMoveable { get; set; } = true;
	    /// <summary>
	    /// Locked objects cannot be dragged even when IsMoveable is true.
	    /// </summary>
	    public bool CanMove => !IsLocked && IsMoveable;

		float PrivateAngleOffset;
		public float AngleOffset
		{
			set { PrivateAngleOffset = value; }
		}

		protected bool PrivateIsSelected;
		public virtual bool IsSelected
		{
			set
			{
				PrivateIsSelected = value;
				SelectionChanged(value);
			}

			get { return PrivateIsSelected; }
		}

		public PointF Location = new PointF();
		public SizeF Size = new SizeF();
		protected Matrix3x3 PrivateMatrix = new Matrix3x3();

		public Matrix3x3 Matrix
		{
			get
			{
				// Rebuilt from the current fields on each read, so changes to X, Y, Angle or
				// Origin take effect without any refresh call.
				InitMatrix();
				return PrivateMatrix;
			}
		}

		public float Rotation;
		public virtual float Angle
		{
			// Rotation stores the angle without the offset: with an offset of 90, setting Angle to
			// 120 stores 30, and reading Angle gives 120 back.
			set { Rotation = value - PrivateAngleOffset; }

			get { return Rotation + PrivateAngleOffset; }
		}

		public float X
		{
			set { Location.X = value; }

			get { return Location.X; }
		}

		public float Y
		{
			set { Location.Y = value; }

			get { return Location.Y; }
		}

		public float X2
		{
			// The far corner is mapped through this object's own matrix only; parent transforms
			// are not included.
			get { return Matrix.Transform(new PointF(Width, Height)).X; }
		}

		public float Y2
		{
			get { return Matrix.Transform(new PointF(Width, Height)).Y; }
		}

		public virtual float Width
		{
			get { return Size.Width; }
			set
			{
				Size.Width = value;
			}
		}

		public virtual float Height
		{
			get { return Size.Height; }
			set
			{
				Size.Height = value;
			}
		}
		#endregion



		public Object2D()
		{
			Angle = 0;
		}

		public void AfterPaint()
		{
		}

		public virtual bool Attach(LinkedPoint Point, float X, float Y)
		{
			return false;
		}

		public virtual void BeforePaint(IGraphics2D G)
		{
		}

		public virtual void BeginCustomDrag(float X, float Y)
		{
		}

		public virtual void CustomDrag(float X, float Y, MouseButtons Buttons)
		{
		}

		public virtual DialogResult Customize()
		{
			return DialogResult.OK;
		}

		public virtual bool Delete()
		{
			return true;
		}

		public virtual void DoubleClick(float X, float Y)
		{
		}

		public virtual void Draw(IGraphics2D G)
		{
			// Called before the visibility check, so it runs even for hidden or inactive objects;
			// AfterPaint at the end also always runs.
			BeforePaint(G);
			if (IsActive & IsVisible)
			{
				G.Save();
				G.MultipleMatrix(Matrix);
				try
				{
					Paint(G);
				}
				catch (Exception)
				{
				}
                // An exception from Paint is discarded, so the selection frame, lock marker and
                // matching Restore still run.
                DrawSelected(G, 0, 0);
			    DrawLocked(G);
				G.Restore();
			}
			AfterPaint();
		}

	    protected virtual void DrawLocked(IGraphics2D drawer)
	    {
	        if (!IsLocked || drawer.IsPrinter)
	        {
	            return;
	        }

	        drawer.Save();
	        // The 6x6 lock picture sits just above the local origin and is turned by the drawer's
	        // surface rotation.
	        drawer.Translate(0, -6);
	        drawer.Rotate(drawer.GetSurfaceRotation());
	        if (CanvasEnvironment.LockImage != null)
	        {
	            drawer.DrawPicture(CanvasEnvironment.LockImage, 0, 0, 6, 6);
	        }
	        drawer.Restore();
	    }

		public PointF GetAbsolutePoint(float X, float Y)
		{
			// Local coordinates are measured from Origin and then mapped through the whole parent
			// chain to surface coordinates; GetPoint does the reverse.
			return GetMatrix().Transform(new PointF(Origin().X + X, Origin().Y + Y));
		}

	    public virtual RectangleF GetGlueRectangle()
	    {
	        return new RectangleF(0, 0, Width, Height);
	    }

	    public virtual PointF GetMovePoint()
	    {
	        return new PointF(X, Y);
	    }

	    public virtual void SetMovePoint(PointF point)
	    {
	        X = point.X;
	        Y = point.Y;
	    }

		public virtual string GetName()
		{
			return "";
		}

		public PointF GetOrigin()
		{
			return new PointF(X, Y);
		}

		public GraphicsPath GetPath(float X, float Y, float Width, float Height)
		{
			GraphicsPath result = new GraphicsPath();
			PointF[] points = new PointF[5];
			points[0] = GetAbsolutePoint(X, Y);
			points[1] = GetAbsolutePoint(X + Width, Y);
			points[2] = GetAbsolutePoint(X + Width, Y + Height);
			points[3] = GetAbsolutePoint(X, Y + Height);
			points[4] = GetAbsolutePoint(X, Y);
			result.AddPolygon(points);
			return result;
		}

		public virtual GraphicsPath GetPath()
		{
			return GetPath(0, 0, Width, Height);
		}

		public PointF GetPoint(float X, float Y)
		{
			return GetMatrix().Inversion().Transform(new PointF(X, Y));
		}

		public virtual Region GetRegion()
		{
			Region result = new Region();
			result.MakeEmpty();
			result.Union(GetPath());
			return result;
		}

		public virtual Object2D GetSelectedObject()
		{
			return this;
		}

		public virtual bool HitTest(float X, float Y, System.Windows.Forms.MouseButtons Buttons)
		{
			// The point is converted into local coordinates first, so rotation and parent
			// transforms are taken into account.
			return new RectangleF(Origin().X, Origin().Y, Size.Width, Size.Height).Contains(GetPoint(X, Y));
		}

		public virtual void Move(PointF LastOrigin, PointF LastMousePoint, PointF MousePoint)
		{
			// X cancels out, leaving LastOrigin plus the mouse offset: LastOrigin.X 10,
			// LastMousePoint.X 50 and MousePoint.X 55 give 15 before snapping.
			X = SnapX(MousePoint.X - (LastMousePoint.X - X) - (X - LastOrigin.X));
			Y = SnapY(MousePoint.Y - (LastMousePoint.Y - Y) - (Y - LastOrigin.Y));
		}

		public virtual void Paint(IGraphics2D G)
		{

		}

		public void RaiseBeginCustomDrag(float X, float Y)
		{
			BeginCustomDrag(X, Y);
		}

		public void RaiseCustomDrag(float X, float Y, MouseButtons Buttons)
		{
			CustomDrag(X, Y, Buttons);
		}

		public void RaiseDoubleClick(float X, float Y)
		{
			DoubleClick(X, Y);
		}

	    public virtual void Render(IDrawer3D G3D)
	    {
	       
	    }

		public virtual void SelectionChanged(bool Value)
		{

		}

		public void SetOrigin(PointF Point)
		{
		    X = Point.X;
		    Y = Point.Y;
		}

		public virtual DialogResult ShowProperties()
		{
			return DialogResult.OK;
		}

		#region Protected

		protected void DrawSelected(IGraphics2D G, float X, float Y)
		{
			// Skipped on printers so exported output carries no selection frame.
			if ((IsSelected & !G.IsPrinter))
			{
				G.SetForeGround(CanvasEnvironment.SelectionColor);
                Graphics2DExtensions.DrawRectangle(G, X + Origin().X, Y + Origin().Y, Width, Height);
			}
		}

		protected Matrix3x3 GetMatrix()
		{
			Matrix3x3 result = new Matrix3x3();
			result.Reset();
			if (Parent != null)
			{
				// The parent's accumulated matrix is combined first, then this object's own.
				result.Multiply(Parent.GetMatrix());
			}
			result.Multiply(Matrix);
			return result;
		}

		protected void InitMatrix()
		{
			PrivateMatrix.Reset();
			// Translate to Location, rotate by Angle, then shift by -Origin so that Origin is the
			// pivot placed at Location.
			PrivateMatrix.Translate(X, Y);
			PrivateMatrix.Rotate(Angle);
			PrivateMatrix.Translate(-Origin().X, -Origin().Y);
		}

		protected virtual PointF Origin()
		{
			return new PointF(0, 0);
		}

		protected float SnapX(float Value)
		{
			return CanvasEnvironment.SnapX(Value);
		}

		protected float SnapY(float Value)
		{
			return CanvasEnvironment.SnapY(Value);
		}
		#endregion
		bool ICustomObject.IsEqual(object Value)
		{
			return true;
		}
	}
}
