using System.Xml;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Upgrade step of a saved drawing from format version 1 to 2. No change of layout between
    /// these versions is known, so the tree is passed on unchanged to the next step.
    /// </summary>
    public class From1To2 : Upgrader
    {
        readonly Utils.Serializer.Serializer Serializer;

        public From1To2(Utils.Serializer.Serializer Serializer)
        {
            this.Serializer = Serializer;
        }

        public static From1To2 Create(Utils.Serializer.Serializer Serializer)
        {
            return new From1To2(Serializer);
        }

        public void Upgrade(XmlElement element)
        {
            System.Console.WriteLine("Upgrading 1 to 2 ...");
        }
    }
}
