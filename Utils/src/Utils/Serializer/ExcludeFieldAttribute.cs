/*
 * Marker attribute; ClassDescriptor leaves out any public field that carries it.
 */
using System;

namespace Utils.Serializer
{
  public class ExcludeFieldAttribute : Attribute
  {
    public ExcludeFieldAttribute()
    {
    }
  }
}
