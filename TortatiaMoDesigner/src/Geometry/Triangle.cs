namespace Tortatia.MoDesigner.Geometry
{
    /// <summary>
    /// Holds three vertex indices into the mesh's Vertices list.
    /// </summary>
    public struct Triangle
    {
        public int V1 { get; set; }

        public int V2 { get; set; }

        public int V3 { get; set; }
    }
}
