/*
 * Base class with XML helpers for document upgrades. Subclasses can build text elements, and find,
 * remove or copy child elements under a new name.
 */
using System.Xml;

namespace Tortatia.MoDraw.Main
{
    public class Upgrader
     {

         protected XmlElement CreateElement(XmlDocument doc, string name, string text)
         {
             // The new element belongs to doc but is not attached; the caller must append it.
             XmlElement element = doc.CreateElement(name);
             element.AppendChild(doc.CreateTextNode(text));
             return element;
         }

        protected XmlElement GetSubElement(XmlElement elem, string subname)
        {
            // Only direct children are searched, by Name including any prefix. The first match
            // wins, and null is returned when nothing matches or the match is not an element.
            foreach (XmlNode item in elem.ChildNodes)
            {
                if (item.Name == subname)
                {
                    return item as XmlElement;
                }
            }
            return null;
        }

        protected void RemoveSubElement(XmlElement element, string subname)
        {
            // Only the first child with that name is removed; later duplicates stay.
            XmlElement subElement = GetSubElement(element, subname);
            if (subElement != null)
            {
                element.RemoveChild(subElement);
            }
        }
        

        /// <summary>
        /// Returns a detached element with deep copies of the child nodes; attributes are not
        /// copied and the new element is not inserted into the document.
        /// </summary>
        protected XmlElement renameElement(XmlElement elem, string name)
        {
            XmlElement newElement = elem.OwnerDocument.CreateElement(name);
            foreach (XmlNode child in elem.ChildNodes)
            {
                newElement.AppendChild(child.CloneNode(true));
            }
            return newElement;
        }

     }
}
