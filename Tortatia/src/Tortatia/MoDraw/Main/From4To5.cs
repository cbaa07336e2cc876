/*
 * Applies the format 4 to 5 change. In every serialized element whose described class derives from
 * BaseSystem, a fixed set of option fields is moved from the element's direct children into a new
 * ElectricalOptions child appended at the end. UpgradeElement recurses over all elements with no
 * cutoff, so it also visits the new wrapper and any nested systems. MoveElement moves the fields
 * for one name, and UpgradeSystem supplies the list of names.
 */
using System;
using System.Xml;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Serializer;

namespace Tortatia.MoDraw.Main
{
    public class From4To5 : Upgrader
    {
        readonly Utils.Serializer.Serializer Serializer;


        public From4To5(Utils.Serializer.Serializer Serializer)
        {
            this.Serializer = Serializer;
        }

        public static From4To5 Create(Utils.Serializer.Serializer Serializer)
        {
            return new From4To5(Serializer);
        }

        public void Upgrade(XmlElement element)
        {
            System.Console.WriteLine("Upgrading 4 to 5 ...");

            UpgradeElement(element);
        }


        public void UpgradeElement(XmlNode xmlElem)
        {
            if (xmlElem.GetType() == typeof(XmlElement))
            {
                ClassDescriptor Descriptor = Serializer.GetClassDescriptor((xmlElem as XmlElement).GetAttribute("type"));

                // IsAssignableFrom makes subclasses of BaseSystem qualify too, not only BaseSystem
                // itself.
                if ((Descriptor != null) && (typeof(BaseSystem).IsAssignableFrom(Descriptor.Type)))
                {
                    UpgradeSystem(xmlElem as XmlElement);
                }

                foreach (XmlNode Child in xmlElem.ChildNodes)
                {
                    UpgradeElement(Child);
                }
            }
        }

        /// <summary>
        /// Moves only direct children whose Name equals the given name exactly, keeping their
        /// order; if a name repeats, every copy goes across.
        /// </summary>
        private void MoveElement(XmlElement xmlMain, XmlElement xmlChild, string Name)
        {
            GenericCollection<XmlNode> Nodes = new GenericCollection<XmlNode>()
;
            foreach (XmlNode xmlNode in xmlMain.ChildNodes)
            {
                if (xmlNode.Name == Name)
                {
                    // Matches are gathered first and moved afterwards, because removing nodes
                    // while enumerating the live ChildNodes list would skip nodes.
                    Nodes.Add(xmlNode);
                }
            }

            foreach (XmlNode xmlNode in Nodes)
            {
                xmlMain.RemoveChild(xmlNode);
                xmlChild.AppendChild(xmlNode);
            }
        }

        private void UpgradeSystem(XmlElement xmlSystem)
        {
            XmlElement newElement = xmlSystem.OwnerDocument.CreateElement("ElectricalOptions");

            MoveElement(xmlSystem, newElement, "IsMasterLeft");
            MoveElement(xmlSystem, newElement, "KeyPad");
            MoveElement(xmlSystem, newElement, "FootLevelIR");
            MoveElement(xmlSystem, newElement, "EntrySensors");
            MoveElement(xmlSystem, newElement, "Proximity");
            MoveElement(xmlSystem, newElement, "Security");
            MoveElement(xmlSystem, newElement, "HingedFrontPanels");
            MoveElement(xmlSystem, newElement, "UPS");
            MoveElement(xmlSystem, newElement, "Ratchet");
            MoveElement(xmlSystem, newElement, "HumanDetector");
            MoveElement(xmlSystem, newElement, "AutoSpacing");
            MoveElement(xmlSystem, newElement, "CustomAlarmInterface");
            MoveElement(xmlSystem, newElement, "KeyPad");
            MoveElement(xmlSystem, newElement, "PINAccessControl");
            MoveElement(xmlSystem, newElement, "WideAisles");
            MoveElement(xmlSystem, newElement, "OverheadLighting");
            MoveElement(xmlSystem, newElement, "WireRaceways");
            MoveElement(xmlSystem, newElement, "SmartTrack");
            MoveElement(xmlSystem, newElement, "IRBeamYellowStrip");

            // The wrapper is appended even when no field matched, so every upgraded system ends up
            // with an ElectricalOptions element, possibly an empty one.
            xmlSystem.AppendChild(newElement);
        }
    }
}
