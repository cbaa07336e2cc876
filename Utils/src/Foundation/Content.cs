/*
 * Holds a named byte payload; Package stores one per content name.
 */
namespace Foundation
{
    public class Content
    {
        public byte[] Data;
        public string Name;

        public Content(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }
    }
}
