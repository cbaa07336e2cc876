/*
 * Plain holder that pairs an item name and description with a free-text comment.
 */
namespace Tortatia.Products.Shared
{
	public class ItemComment
	{
		public string Comment;
		public string Description;
		public string Name;

		/// <summary>
		/// Arguments run name, description, comment, which differs from the field order.
		/// </summary>
		public ItemComment(string Name, string Description, string Comment)
		{
			this.Name = Name;
			this.Description = Description;
			this.Comment = Comment;
		}
	}
}
