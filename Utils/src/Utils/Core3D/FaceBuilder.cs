/*
 * Builds a mesh holding one rectangle of the given width and height in the z = 0 plane, with one
 * corner at the origin and normal +z.
 */
using System.Drawing;
using Foundation.Drawing3D;

namespace Utils.Core3D
{
    public class FaceBuilder
    {
        public static Mesh Create(float Width, float Height)
        {
            return Create(Width, Height, Color.Transparent, Color.Empty);
        }

        public static Mesh Create(float Width, float Height, Color ForeColor, Color FillColor)
        {
            var mesh = new Mesh();
            mesh.AddFace(CreateFace(0f, 0f, Width, Height, ForeColor, FillColor));
            return mesh;
        }

        private static Face CreateFace(float X, float Y, float Width, float Height, Color ForeColor, Color FillColor)
        {
            var face = new Face { ForeColor = ForeColor, FillColor = (Material3D)FillColor };
            face.SetNormal(0f, 0f, 1f);
            // Corners go counter-clockwise seen from +z: for Width 2 and Height 1 they are (0,0),
            // (2,0), (2,1), (0,1).
            face.AddVertex(X, Y, 0f);
            face.AddVertex(X + Width, Y, 0f);
            face.AddVertex(X + Width, Y + Height, 0f);
            face.AddVertex(X, Y + Height, 0f);
            return face;
        }
    }
}
