/*
 * Rewrites a serialized object tree in place when moving saved data from format 2 to format 3.
 * Upgrade starts a depth-first walk in UpgradeElement, which reads each element's type attribute.
 * Only types the Serializer can describe are considered, and of those, HandleOption, BOM and
 * Material elements are reshaped by a private helper. A rewritten HandleOption is not descended
 * into. The children of BOM, Material and all other elements are visited in turn, and non-element
 * nodes such as text are skipped.
 */
using System;
using System.Linq;
using System.Xml;
using Tortatia.Products.Shared;
using Utils.Serializer;

namespace Tortatia.MoDraw.Main
{
    public class From2To3 : Upgrader
    {
        /// <summary>
        /// Used only to check that an element's type attribute names a class the serializer can
        /// describe.
        /// </summary>
        readonly Utils.Serializer.Serializer Serializer;


        public From2To3(Utils.Serializer.Serializer Serializer)
        {
            this.Serializer = Serializer;
        }

        public static From2To3 Create(Utils.Serializer.Serializer Serializer)
        {
            return new From2To3(Serializer);
        }


        public void Upgrade(XmlElement element)
        {
            System.Console.WriteLine("Upgrading 2 to 3 ...");

            UpgradeElement(element);
        }


        public void UpgradeElement(XmlNode xmlElem)
        {
            // This is an exact type comparison, so text, comment and whitespace nodes end the
            // recursion here.
            if (xmlElem.GetType() == typeof(XmlElement))
            {
                bool Done = false;
                 
                if (Serializer.GetClassDescriptor(((XmlElement)xmlElem).GetAttribute("type")) != null)
                {
                    if (((XmlElement)xmlElem).GetAttribute("type") == "HandleOption")
                    {
                        UpgradeHandleOption((XmlElement)xmlElem);
                        // Stops the walk below a rewritten HandleOption. Its old content now sits
                        // in a Value element whose type is again HandleOption, so descending would
                        // rewrite that element and nest it once more.
                        Done = true;
                    }

                    if (((XmlElement)xmlElem).GetAttribute("type") == "BOM")
                    {
                        UpgradeBOM((XmlElement)xmlElem);
                    }

                    if (((XmlElement)xmlElem).GetAttribute("type") == "Material")
                    {
                        UpgradeMaterial((XmlElement)xmlElem);
                    }
                }

                if (!Done)
                {
                    // ChildNodes is read after the helpers have run, so elements they appended,
                    // such as Modified or Price, are visited too.
                    foreach (XmlNode Child in xmlElem.ChildNodes)
                    {
                        UpgradeElement(Child);
                    }
                }
            }
        }

        /// <summary>
        /// Marks a BOM by appending a Modified child that holds the text True; existing children
        /// are left untouched.
        /// </summary>
        private void UpgradeBOM(XmlElement bom)
        {
            XmlElement newElement = bom.OwnerDocument.CreateElement("Modified");

            newElement.AppendChild(newElement.OwnerDocument.CreateTextNode("True"));

            bom.AppendChild(newElement);
        }

        /// <summary>
        /// Wraps the whole old content, so &lt;X
        /// type="HandleOption"&gt;&lt;A/&gt;&lt;B/&gt;&lt;/X&gt; becomes
        /// &lt;X&gt;&lt;Custom&gt;True&lt;/Custom&gt;&lt;Value
        /// type="HandleOption"&gt;&lt;A/&gt;&lt;B/&gt;&lt;/Value&gt;&lt;/X&gt;, with Custom first
        /// because it is appended first.
        /// </summary>
        private void UpgradeHandleOption(XmlElement handle)
        {
            XmlElement xmlValue = handle.OwnerDocument.CreateElement("Value");
            XmlElement xmlCustom = handle.OwnerDocument.CreateElement("Custom");

            xmlValue.SetAttribute("type", "HandleOption");

            // The children are copied into a list first because AppendChild moves each node out of
            // handle; moving them during enumeration would shift the live ChildNodes list and skip
            // nodes.
            foreach (XmlNode Child in handle.ChildNodes.Cast<XmlNode>().ToList())
                xmlValue.AppendChild(Child);

            xmlCustom.AppendChild(xmlCustom.OwnerDocument.CreateTextNode("True"));

            // Removes the type attribute along with all others, so the outer element no longer
            // reads as HandleOption.
            handle.RemoveAllAttributes();
            handle.RemoveAll();
            handle.AppendChild(xmlCustom);
            handle.AppendChild(xmlValue);
        }

        private void UpgradeMaterial(XmlElement material)
        {
            // GetElementsByTagName searches all descendants, not just direct children. The old
            // UnitPrice elements are kept, and for each one found a Price copy is appended at the
            // end of the material.
            foreach (XmlElement oldElement in material.GetElementsByTagName("UnitPrice"))
            {
                XmlElement newElement = material.OwnerDocument.CreateElement("Price");

                foreach (XmlNode child in oldElement.ChildNodes)
                {
                    // Each child is cloned rather than moved, because moving would change the
                    // ChildNodes list being enumerated and empty the old element.
                    newElement.AppendChild(child.Clone());
                }

                material.AppendChild(newElement);
            }

            foreach (XmlElement oldElement in material.GetElementsByTagName("UnitWeight"))
            {
                XmlElement newElement = material.OwnerDocument.CreateElement("Weight");

                foreach (XmlNode child in oldElement.ChildNodes)
                {
                    newElement.AppendChild(child.Clone());
                }

                material.AppendChild(newElement);
            }

            foreach (XmlElement oldElement in material.GetElementsByTagName("S"))
            {
                XmlElement newElement = material.OwnerDocument.CreateElement("MaterialType");

                // Maps the text to a number string: empty gives 0, R gives 1, E gives 2, N gives
                // 3, and any other text also gives 0.
                switch (oldElement.InnerText)
                {
                    case "":
                        newElement.AppendChild(newElement.OwnerDocument.CreateTextNode("0"));
                        break;
                    case "R":
                        newElement.AppendChild(newElement.OwnerDocument.CreateTextNode("1"));
                        break;
                    case "E":
                        newElement.AppendChild(newElement.OwnerDocument.CreateTextNode("2"));
                        break;
                    case "N":
                        newElement.AppendChild(newElement.OwnerDocument.CreateTextNode("3"));
                        break;
                    default:
                        newElement.AppendChild(newElement.OwnerDocument.CreateTextNode("0"));
                        break;
                }

                material.AppendChild(newElement);
            }
        }
    }
}
