/*
 * Placeholder for "no stored object". Every dimension is zero, so the shared default layout
 * returns no positions for it, and its drawing, rendering and costing do nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core;

namespace Tortatia.Objects
{
	public class EmptyStoredObject : IStoredObject, IProduct
	{
		public IEnumerable<IProduct> Children => new List<IProduct>();

		public string Name { get; set; }

		public string Description { get; set; }

		public float Width => 0;

		public float Depth => 0;

		public float Height => 0;

		public float DoubleFaceSpacer => 0;

		public float SpaceAroundCarriage => 0;

		public IEnumerable<PointF> GetPositions(float shelfWidth, float shelfDepth)
		{
			// GetPositionsDefault returns an empty array when Width is zero, so no slot width is
			// ever computed here.
			return StoredObjects.GetPositionsDefault(this, shelfWidth, shelfDepth);
		}

		public void Calculate(BOM quote)
		{
		}

		public void DrawFront(IGraphics2D drawer)
		{
		}

		public void DrawLayout(IGraphics2D drawer)
		{
		}

		public void DrawSide(IGraphics2D drawer)
		{
		}

		public void Render(IDrawer3D drawer)
		{
		}
	}
}
