/*
 * PartReference places a part inside an assembly. It stores the part with its offset and rotation,
 * sets the part's size when it is constructed, and renders it by passing the stored position and
 * rotation to the part's positioned Render.
 */
using Foundation.Drawing3D;

namespace Tortatia.MoParts
{
    public class PartReference
    {
        #region Public Fields

        public Part Part;
        public float X;
        public float XRot;
        public float Y;
        public float YRot;
        public float Z;
        public float ZRot;

        #endregion

        #region Public Constructors

        public PartReference(Part part, float width, float depth, float height, float x, float y, float z, float xrot = 0, float yrot = 0, float zrot = 0)
        {
            Part = part;

            X = x;
            Y = y;
            Z = z;

            XRot = xrot;
            YRot = yrot;
            ZRot = zrot;

            // The size is set here, so a PartAssembly child builds its own children as soon as its
            // reference is made. SetSize changes the part object itself, so references that share
            // one Part all show the last size set.
            Part.SetSize(width, depth, height);
        }

        #endregion

        #region Public Methods

        public void Render(IDrawer3D drawer)
        {
            Part.Render(drawer, X, Y, Z, XRot, YRot, ZRot);
        }

        #endregion
    }
}
