namespace Tortatia.MoDesigner.Geometry
{
    /// <summary>
    /// A 2D point. A reference type: path steps receive null as the previous vertex on the first
    /// step.
    /// </summary>
    public class Vertex2
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
