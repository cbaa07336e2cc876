/*
 * Pairs a name with a comment object that is created along with the annotation.
 */
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
	public class NamedCommentAnnotation
	{
		public string Name;
		public Comment2D Comment = new Comment2D();

		public NamedCommentAnnotation()
		{
		}

		public NamedCommentAnnotation(string name)
		{
			Name = name;
		}
	}
}
