/*
 * Plain pair of integer vertex indices, V1 and V2, for one mesh edge.
 */
using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Geometry
{
    public struct Edge
    {
        public int V1 { get; set; }

        public int V2 { get; set; }
    }
}
