/*
 * A point that is either free, holding absolute coordinates, or attached to an object, holding
 * coordinates in that object's local space that are turned into absolute ones on every read.
 * IsAttached snaps a point onto an edge band of an object's rectangle.
 */
using System.Drawing;
using Utils.Core;
using Utils.Serializer;

namespace Foundation.Canvas
{
	public class LinkedPoint : ICustomObject
	{		public string ObjectName;
		public float ValueX;
		public float ValueY;

		[ExcludeField]
		public Object2D Object2D { get; set; }

		public float X
		{
			get
			{
				if (this.Object2D == null)
				{
					return ValueX;
				}
				return this.Object2D.GetAbsolutePoint(ValueX, ValueY).X;
			}
			// Ignored while attached; the position then follows the object and changes only
			// through Attach or Create.
			set
			{
				if (this.Object2D == null)
				{
					ValueX = value;
				}
			}
		}

		public float Y
		{
			get
			{
				if (this.Object2D == null)
				{
					return ValueY;
				}
				return this.Object2D.GetAbsolutePoint(ValueX, ValueY).Y;
			}
			set
			{
				if (this.Object2D == null)
				{
					ValueY = value;
				}
			}
		}

		public void Attach(Object2D object2D, float x, float y)
		{
			this.Object2D = object2D;
			this.ValueX = x;
			this.ValueY = y;
		}

		public void Create(float x, float y)
		{
			this.Object2D = null;
			this.ValueX = x;
			this.ValueY = y;
		}

		public static bool IsAttached(Object2D object2D, float x, float y, LinkedPoint point)
		{
			PointF p = object2D.Matrix.Inversion().Transform(new PointF(x, y));

			// Bands are 6 units thick around each edge and are tried top, bottom, left, right;
			// with Width 100 and local point (40, 2) the top band matches and the point attaches
			// at (40, 0).
			RectangleF rect = new RectangleF(0, -3, object2D.Width, 6);
			if (rect.Contains(p.X, p.Y))
			{
				point.Attach(object2D, p.X, 0);
				return true;
			}
			rect = new RectangleF(0, object2D.Height - 3, object2D.Width, 6);
			if (rect.Contains(p.X, p.Y))
			{
				point.Attach(object2D, p.X, object2D.Height);
				return true;
			}
			rect = new RectangleF(-3, 0, 6, object2D.Height);
			if (rect.Contains(p.X, p.Y))
			{
				point.Attach(object2D, 0, p.Y);
				return true;
			}
			rect = new RectangleF(object2D.Width - 3, 0, 6, object2D.Height);
			if (rect.Contains(p.X, p.Y))
			{
				point.Attach(object2D, object2D.Width, p.Y);
				return true;
			}

			return false;
		}

		public bool IsEqual(object value)
		{
			LinkedPoint another = value as LinkedPoint;
			return another.X == this.X && another.Y == this.Y;
		}
	}
}
