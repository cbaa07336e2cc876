using Tortatia.MoDesigner.Geometry;

namespace Tortatia.MoDesigner.Drawing
{
    /// <summary>
    /// Target of the 3D elements: a transform stack, the current material by name and the solids
    /// the elements draw. Rotations are in degrees about X, then Y, then Z.
    /// </summary>
    public interface IDrawer3D
    {
        void Save();

        void Restore();

        void Translate(double x, double y, double z);

        void RotateXyz(double xrot, double yrot, double zrot);

        void Scale(double x, double y, double z);

        void SetMaterial(string name);

        void DrawCube(double width, double depth, double height);

        void DrawLine(Vertex3 v1, Vertex3 v2);

        void DrawExtrusion(Vertex2[] points, double elevation, bool closed);

        void DrawMesh(Mesh mesh);
    }
}
