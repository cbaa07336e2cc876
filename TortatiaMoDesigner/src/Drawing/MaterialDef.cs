namespace Tortatia.MoDesigner.Drawing
{
    /// <summary>
    /// A surface material of the library, looked up by Name when an element sets its material.
    /// </summary>
    public class MaterialDef
    {
        public MaterialDef()
        {
            Specular = new Color4();
            Ambient = new Color4();
            Diffuse = new Color4();
            Texture = new Texture();
        }

        public string Name { get; set; }

        public Color4 Specular { get; }

        public Color4 Ambient { get; }

        public Color4 Diffuse { get; }

        public double Shininess { get; set; }

        public Texture Texture { get; }

        public double TextureScaleX { get; set; }

        public double TextureScaleY { get; set; }

        public double RepeatDistance { get; set; }

        public bool IsTransparent { get; set; }
    }
}
