namespace Tortatia.MoDesigner
{
    /// <summary>
    /// A 2D point. A reference type: path steps receive null as the previous vertex on the first
    /// step. It sits in the root namespace, so code in Tortatia.MoDesigner finds it before
    /// Foundation.Drawing3D.Vertex2.
    /// </summary>
    public class Vertex2
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
