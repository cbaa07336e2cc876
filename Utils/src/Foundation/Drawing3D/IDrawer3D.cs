using System;
using System.Drawing;
using Utils.Core;

namespace Foundation.Drawing3D
{
    /// <summary>
    /// 3D drawing surface: meshes, cylinders, pipes and images drawn through a transform stack,
    /// with named blocks, groups, layers and materials.
    /// </summary>
    public interface IDrawer3D
    {
        /// <summary>
        /// InsertBlock refers to a block by the name given to CreateBlock.
        /// </summary>
        void CreateBlock(string name, Action<IDrawer3D> renderer);

        void InsertBlock(string name);

        void BeginGroup();

        void EndGroup();

        void SetLayer(string layerName);

        string CreateMaterial(Material3D material);

        void SetMaterial(string name);

        void SetTextureScale(double scaleX, double scaleY);

        void SetEdgeColor(Color color);

        /// <summary>
        /// Save and Restore bracket Translate, Rotate, Scale and Multiply, which affect whatever is
        /// drawn after them.
        /// </summary>
        void Save();

        void Restore();

        /// <summary>
        /// y and z default to 0, so Translate(5) moves 5 along X only.
        /// </summary>
        void Translate(double x, double y = 0, double z = 0);

        void Rotate(double angle, double x, double y, double z);

        void Scale(double x, double y, double z);

        void Multiply(Matrix4x4 matrix);

        void DrawMesh(Vertex3[] vertices, Edge3[] edges, Triangle3[] triangles);

        void DrawCylinder(double radiusX, double radiusY, double elevation);

        void DrawPipe(double radius, Vertex2[] vertices);

        void DrawImage(Image image, double width, double height);
    }
}
