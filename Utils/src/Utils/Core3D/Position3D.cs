/*
 * Plain holder for a position (X, Y, Z) and three rotation values (XRot, YRot, ZRot), set three at
 * a time by SetPosition and SetOrientation.
 */
namespace Utils.Core3D
{
    public class Position3D
    {
        public float X;
        public float XRot;
        public float Y;
        public float YRot;
        public float Z;
        public float ZRot;

        public void SetOrientation(float xrot, float yrot, float zrot)
        {
            XRot = xrot;
            YRot = yrot;
            ZRot = zrot;
        }

        public void SetPosition(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
