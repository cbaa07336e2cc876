/*
 * Declares an empty FloorTexture class that has no members.
 */
namespace Tortatia.MoDraw.Main
{
	public class FloorTexture
	{

	}
}
