using System.Xml;
using Utils.Core;

namespace Utils.Model
{
  /// <summary>
  /// A shape property: the value the shape is drawn with.
  /// </summary>
  public class Expression<T> : ICustomSerialization
  {
    public T Value;

    public Expression()
    {
    }

    public Expression(T value)
    {
      Value = value;
    }

    /// <summary>
    /// The value is written as the element's only child.
    /// </summary>
    void ICustomSerialization.Save(ISerializer serializer, XmlElement xmlElement)
    {
      xmlElement.AppendChild(serializer.SaveElement(Value));
    }

    void ICustomSerialization.Load(ISerializer serializer, XmlElement xmlElement)
    {
      foreach (XmlElement child in xmlElement.ChildNodes)
        Value = (T)serializer.LoadElement(child);
    }
  }
}
