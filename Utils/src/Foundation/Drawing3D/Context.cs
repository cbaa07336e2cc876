/*
 * One saved level of 3D drawing state (fill material, edge colour and transform), starting as a
 * white fill, black edges and a new matrix.
 */
namespace Foundation.Drawing3D;

using System.Drawing;
using Utils.Core;

internal class Context
{
    public Material3D FillColor;
    public Color ForeColor;
    public Matrix4x4 Matrix;

    public Context()
    {
        FillColor = (Material3D)Color.White;
        ForeColor = Color.Black;
        Matrix = new Matrix4x4();
    }

    public Context Clone()
    {
        return new Context { FillColor = this.FillColor, ForeColor = this.ForeColor, Matrix = this.Matrix.Clone() };
    }
}
