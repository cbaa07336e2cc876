/*
 * Pairs a name with a dimension that is created along with the object.
 */
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
	public class NamedAnnotation
	{
		public string Name;
		public Dimension2D Dimension = new Dimension2D();

		public NamedAnnotation()
		{
		}

		public NamedAnnotation(string name)
		{
			Name = name;
		}
	}
}
