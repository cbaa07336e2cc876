/*
 * Declares two plain three-float value types, Location and Axis, each filled through its
 * constructor.
 */
namespace Tortatia.MoDraw
{
	public struct Location
	{
		public float X;
		public float Y;
		public float Z;

		public Location(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct Axis
	{
		public float X;
		public float Y;
		public float Z;

		public Axis(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
