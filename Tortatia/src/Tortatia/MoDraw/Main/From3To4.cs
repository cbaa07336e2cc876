/*
 * Applies the format 3 to 4 changes to a serialized object tree in place. UpgradeElement recurses
 * depth-first over elements. For elements whose type the Serializer recognises, it handles
 * LinkedPoint, Expression and Property by copying the text of old underscore-prefixed fields into
 * new fields appended at the end of the element. The old fields are left where they are.
 */
using System;
using System.Xml;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Serializer;

namespace Tortatia.MoDraw.Main
{
    public class From3To4 : Upgrader
    {
        readonly Utils.Serializer.Serializer Serializer;


        public From3To4(Utils.Serializer.Serializer Serializer)
        {
            this.Serializer = Serializer;
        }

        public static From3To4 Create(Utils.Serializer.Serializer Serializer)
        {
            return new From3To4(Serializer);
        }


        public void Upgrade(XmlElement element)
        {
            System.Console.WriteLine("Upgrading 3 to 4 ...");

            UpgradeElement(element);
        }


        public void UpgradeElement(XmlNode xmlElem)
        {
            if (xmlElem.GetType() == typeof(XmlElement))
            {
                bool Done = false;
                 
                if (Serializer.GetClassDescriptor(((XmlElement)xmlElem).GetAttribute("type")) != null)
                {
                    if (((XmlElement)xmlElem).GetAttribute("type") == "LinkedPoint")
                    {
                        UpgradeLinkedPoint((XmlElement)xmlElem);
                        // Setting Done means elements nested inside a LinkedPoint, Expression or
                        // Property are never visited by this upgrader, whatever their type.
                        Done = true;
                    }

                    if (((XmlElement)xmlElem).GetAttribute("type") == "Expression")
                    {
                        UpgradeExpression((XmlElement)xmlElem);
                        Done = true;
                    }

                    if (((XmlElement)xmlElem).GetAttribute("type") == "Property")
                    {
                        UpgradeProperty((XmlElement)xmlElem);
                        Done = true;
                    }
                }

                if (!Done)
                {
                    foreach (XmlNode Child in xmlElem.ChildNodes)
                    {
                        UpgradeElement(Child);
                    }
                }
            }
        }

        /// <summary>
        /// Each lookup takes the first matching descendant in document order. The XmlNodeList
        /// indexer yields null when there is no match, so a missing field simply produces no new
        /// element.
        /// </summary>
        private void UpgradeExpression(XmlElement Expression)
        {
            XmlElement newElement;
            XmlElement oldElement = (XmlElement)Expression.GetElementsByTagName("_Type")[0];

            if (oldElement != null)
            {
                newElement = Expression.OwnerDocument.CreateElement("NativeType");
                // InnerText flattens the old field to its text, so any markup inside it is not
                // carried over; for example, <_Type>3</_Type> yields <NativeType>3</NativeType>.
                newElement.AppendChild(newElement.OwnerDocument.CreateTextNode(oldElement.InnerText));
                Expression.AppendChild(newElement);
            }

            oldElement = (XmlElement)Expression.GetElementsByTagName("_Expression")[0];

            if (oldElement != null)
            {
                newElement = Expression.OwnerDocument.CreateElement("NativeExpression");
                newElement.AppendChild(newElement.OwnerDocument.CreateTextNode(oldElement.InnerText));
                Expression.AppendChild(newElement);
            }
        }

        /// <summary>
        /// Same pattern as UpgradeExpression: _X is copied to ValueX and _Y to ValueY, each
        /// appended after the existing children.
        /// </summary>
        private void UpgradeLinkedPoint(XmlElement LinkedPoint)
        {
            XmlElement newElement;
            XmlElement oldElement = (XmlElement)LinkedPoint.GetElementsByTagName("_X")[0];

            if (oldElement != null)
            {
                newElement = LinkedPoint.OwnerDocument.CreateElement("ValueX");
                newElement.AppendChild(newElement.OwnerDocument.CreateTextNode(oldElement.InnerText));
                LinkedPoint.AppendChild(newElement);
            }

            oldElement = (XmlElement)LinkedPoint.GetElementsByTagName("_Y")[0];

            if (oldElement != null)
            {
                newElement = LinkedPoint.OwnerDocument.CreateElement("ValueY");
                newElement.AppendChild(newElement.OwnerDocument.CreateTextNode(oldElement.InnerText));
                LinkedPoint.AppendChild(newElement);
            }
        }

        /// <summary>
        /// Copies _DefaultValue to NativeDefaultValue and _Value to NativeValue.
        /// GetElementsByTagName matches names exactly, so the _Value lookup never picks up
        /// _DefaultValue.
        /// </summary>
        private void UpgradeProperty(XmlElement PropertyElem)
        {
            XmlElement newElement;
            XmlElement oldElement = (XmlElement)PropertyElem.GetElementsByTagName("_DefaultValue")[0];

            if (oldElement != null)
            {
                newElement = PropertyElem.OwnerDocument.CreateElement("NativeDefaultValue");
                newElement.AppendChild(newElement.OwnerDocument.CreateTextNode(oldElement.InnerText));
                PropertyElem.AppendChild(newElement);
            }

            oldElement = (XmlElement)PropertyElem.GetElementsByTagName("_Value")[0];

            if (oldElement != null)
            {
                newElement = PropertyElem.OwnerDocument.CreateElement("NativeValue");
                newElement.AppendChild(newElement.OwnerDocument.CreateTextNode(oldElement.InnerText));
                PropertyElem.AppendChild(newElement);
            }

        }
    }
}
