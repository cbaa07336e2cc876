/*
 * Marker attribute carrying no data.
 */
using System;

namespace Utils.Serializer
{
  public class ExcludeClassAttribute : Attribute
  {
    public ExcludeClassAttribute()
    {
    }
  }
}
