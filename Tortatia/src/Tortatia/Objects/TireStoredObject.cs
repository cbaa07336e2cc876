/*
 * A tire preset used as a stored object; its depth and height are both the outside diameter. In 2D
 * it is a hatched rectangle from above and from the side and a ring from the front. In 3D it is
 * built as a named block from a tire mesh and then inserted. Positions use the shared centred
 * layout, and costing adds nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core3D;

namespace Tortatia.Objects
{
	public class TireStoredObject : IStoredObject, IProduct
	{
		public float InsideRadius { get; set; }
		public float OutsideRadius { get; set; }
		public string Name { get; set; }

		public string Description { get; set; }

		public float Width { get; set; }

		public float Depth => OutsideRadius * 2;

		public float Height => OutsideRadius * 2;

		public float DoubleFaceSpacer { get; set; }

		public float SpaceAroundCarriage { get; set; }

		public IEnumerable<IProduct> Children => new List<IProduct>();

		public IEnumerable<PointF> GetPositions(float shelfWidth, float shelfDepth)
		{
			return StoredObjects.GetPositionsDefault(this, shelfWidth, shelfDepth);
		}

		public void DrawLayout(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.SetHatchBackGround(Color.Black);
			drawer.DrawRectangle(0d, 0d, OutsideRadius * 2, Width, Color.Black, Color.White);
			drawer.Restore();
		}

		public void DrawFront(IGraphics2D drawer)
		{
			drawer.Save();
			// Shifting by the radius puts the circle's bounding box at the origin. The white inner
			// circle is drawn after the black outer one so that it paints the hole over it.
			drawer.Translate(OutsideRadius, OutsideRadius);
			drawer.DrawCircle(0, 0, OutsideRadius, Color.Black, Color.Black);
			drawer.DrawCircle(0, 0, InsideRadius, Color.Black, Color.White);
			drawer.Restore();
		}

		public void DrawSide(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.SetHatchBackGround(Color.Black);
			// Same rectangle as DrawLayout with the sides swapped: width runs across and diameter
			// runs up.
			drawer.DrawRectangle(0d, 0d, Width, OutsideRadius * 2, Color.Black, Color.White);
			drawer.Restore();
		}

		public void Render(IDrawer3D drawer)
		{
			if (!StoredObjects.Show3D)
				return;
			drawer.CreateBlock(Name, RenderSingle);
			drawer.InsertBlock(Name);
		}

		public void Calculate(BOM quote)
		{
		}

		private void RenderSingle(IDrawer3D drawer)
		{
			Mesh m = new Mesh();
			drawer.SetMaterial(MoDrawMaterials.Tire);
			m.CreateTire(InsideRadius, OutsideRadius, Width, 10);
			m.Render(drawer, OutsideRadius, Width, OutsideRadius, 90f, 0, 0);
		}
	}
}
