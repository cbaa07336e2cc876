namespace Tortatia.MoDesigner.Geometry
{
    /// <summary>
    /// A 2D line segment between two fixed points.
    /// </summary>
    public class Segment2
    {
        public Vertex2 V1 { get; set; }

        public Vertex2 V2 { get; set; }
    }
}
