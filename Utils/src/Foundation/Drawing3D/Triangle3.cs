namespace Foundation.Drawing3D
{
    /// <summary>
    /// A mesh face of three vertices, given by their index in the mesh's vertex array.
    /// </summary>
    public struct Triangle3
    {
        public int V1, V2, V3;
    }
}
