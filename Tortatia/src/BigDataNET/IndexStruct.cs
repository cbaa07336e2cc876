/*
 * One index record holds a key, a start offset and a length; STRUCT_SIZE 24 is three 8-byte longs.
 */
namespace BigDataNET
{
    public class IndexStruct
    {
        public const int STRUCT_SIZE = 24;
        public long Index;
        public long Size;
        public long Start;
    }
}
