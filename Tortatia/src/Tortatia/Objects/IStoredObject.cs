using System.Collections.Generic;
using System.Drawing;
using Tortatia.MoDraw;

namespace Tortatia.Objects
{
	/// <summary>
	/// An object stored on a shelf (tire, archive box): its size, the spacing it asks of the
	/// system, and its positions on a shelf.
	/// </summary>
	public interface IStoredObject : IProduct
	{
		string Name { get; }

		string Description { get; }

		float Width { get; }

		float Depth { get; }

		float Height { get; }

		float DoubleFaceSpacer { get; }

		float SpaceAroundCarriage { get; }

		IEnumerable<PointF> GetPositions(float shelfWidth, float shelfDepth);
	}
}
