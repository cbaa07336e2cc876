using System.Xml;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Upgrade step of a saved drawing from format version 0 to 1. No change of layout between
    /// these versions is known, so the tree is passed on unchanged to the next step.
    /// </summary>
    public class From0To1 : Upgrader
    {
        readonly Utils.Serializer.Serializer Serializer;

        public From0To1(Utils.Serializer.Serializer Serializer)
        {
            this.Serializer = Serializer;
        }

        public static From0To1 Create(Utils.Serializer.Serializer Serializer)
        {
            return new From0To1(Serializer);
        }

        public void Upgrade(XmlElement element)
        {
            System.Console.WriteLine("Upgrading 0 to 1 ...");
        }
    }
}
