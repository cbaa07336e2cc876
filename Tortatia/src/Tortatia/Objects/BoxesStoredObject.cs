/*
 * A fixed-size box, 12 wide, 16 deep and 10 high, that can be stored on a shelf. It lays out a
 * grid of positions across the shelf's width and depth and renders in 3D as a body with a lid. Its
 * 2D drawing and costing methods add nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core;

namespace Tortatia.Objects
{
	public class BoxesStoredObject : IStoredObject, IProduct
	{
		public string Name { get; set; }

		public string Description { get; set; }

		public float Width => 12f;

		public float Depth => 16;

		public float Height => 10f;

		public float DoubleFaceSpacer { get; set; }

		public float SpaceAroundCarriage { get; set; }

		public IEnumerable<IProduct> Children => new List<IProduct>();

		public IEnumerable<PointF> GetPositions(float shelfWidth, float shelfDepth)
		{
			int countW = MathService.FloorInt(shelfWidth / Width);
			int countD = MathService.FloorInt(shelfDepth / Depth);
			// Across the width the gaps are spread evenly, with one at each end as well. For
			// example, shelfWidth 40 gives countW 3 and spaceW (40 - 36) / 4 = 1, so x starts at 1
			// with a step of 13.
			float spaceW = (shelfWidth - (Width * countW)) / (countW + 1);
			// Along the depth the leftover space goes only between rows. For example, shelfDepth
			// 36 gives countD 2 and spaceD 4, so the rows start at 0 with a step of 20.
			float spaceD = (shelfDepth - (Depth * countD)) / (countD - 1);
			var positionsW = GenericService.GetFloatsCount(spaceW, Width + spaceW, countW);
			var positionsD = GenericService.GetFloatsCount(0f, Depth + spaceD, countD);
			return GetPositions(positionsW, positionsD);
		}

		/// <summary>
		/// Every x is paired with every y, so 3 columns and 2 rows give 6 points.
		/// </summary>
		public IEnumerable<PointF> GetPositions(IEnumerable<float> xpositions, IEnumerable<float> ypositions)
		{
			return from x in xpositions
				   from y in ypositions
				   select new PointF(x, y);
		}

		public void DrawLayout(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.Restore();
		}

		public void DrawFront(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.Restore();
		}

		public void DrawSide(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.Restore();
		}

		public void Render(IDrawer3D drawer)
		{
			if (!StoredObjects.Show3D)
				return;
			drawer.Save();
			drawer.BeginGroup();
			drawer.SetMaterial(MoDrawMaterials.Box);
			// The body is inset by 0.1 on each side and runs the full height. The second cube is a
			// 3-high slab covering the full footprint at the top.
			drawer.DrawCube(.1f, .1f, 0, Depth - 0.2f, Width - 0.2f, Height);
			drawer.DrawCube(0, 0, Height - 3f, Depth, Width, 3);
			drawer.EndGroup();
			drawer.Restore();
		}

		public void Calculate(BOM quote)
		{
		}
	}
}
