namespace Tortatia.MoDesigner.Geometry
{
    /// <summary>
    /// A plain mutable point; a new instance starts at (0, 0, 0).
    /// </summary>
    public class Vertex3
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
