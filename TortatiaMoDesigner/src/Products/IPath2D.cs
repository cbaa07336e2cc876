using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// One step of an outline; last is the vertex made by the step before, null on the first step.
    /// </summary>
    public interface IPath2D
    {
        IList<Vertex2> GetVertices(Vertex2 last);
    }
}
