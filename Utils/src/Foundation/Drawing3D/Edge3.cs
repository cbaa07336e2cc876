namespace Foundation.Drawing3D
{
    /// <summary>
    /// A mesh edge between two vertices, given by their index in the mesh's vertex array.
    /// </summary>
    public struct Edge3
    {
        public int V1, V2;
    }
}
