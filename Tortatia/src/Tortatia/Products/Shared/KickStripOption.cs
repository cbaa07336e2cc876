/*
 * Kick strip settings, whose effective height reads as zero when the strip is absent.
 */
namespace Tortatia.Products.Shared
{
	public class KickStripOption
	{
		public string Color;
		public bool Exists;
		public float Height;

		public float GetHeight()
		{
			if (!Exists)
			{
				return 0.0f;
			}
			return Height;
		}
	}

}
