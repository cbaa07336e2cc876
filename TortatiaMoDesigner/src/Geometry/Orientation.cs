namespace Tortatia.MoDesigner.Geometry
{
    /// <summary>
    /// One placement step: an offset and rotations in degrees, each a script expression.
    /// </summary>
    public class Orientation
    {
        public Orientation()
        {
            X = "0";
            Y = "0";
            Z = "0";
            XRot = "0";
            YRot = "0";
            ZRot = "0";
        }

        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }

        public string XRot { get; set; }
        public string YRot { get; set; }
        public string ZRot { get; set; }
    }
}
