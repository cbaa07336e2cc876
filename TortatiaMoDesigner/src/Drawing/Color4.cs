namespace Tortatia.MoDesigner.Drawing
{
    /// <summary>
    /// A colour with channels from 0 to 1.
    /// </summary>
    public class Color4
    {
        public double Red { get; set; }

        public double Green { get; set; }

        public double Blue { get; set; }

        public double Alpha { get; set; }
    }
}
