namespace Tortatia.MoDesigner.Drawing
{
    /// <summary>
    /// A named image; Content holds the encoded image bytes, or null when there is none.
    /// </summary>
    public class Texture
    {
        public string Name { get; set; }

        public byte[] Content { get; set; }
    }
}
