/*
 * Records a reflected field together with its name and declared type, read once at construction.
 */
using System;
using System.Reflection;

namespace Utils.Serializer
{
  public class FieldDescriptor
  {
    public FieldInfo FieldInfo;
    public String FieldName;
    public Type Type;

    public FieldDescriptor(FieldInfo fieldInfo)
    {
      FieldInfo = fieldInfo;
      Type = fieldInfo.FieldType;
      FieldName = fieldInfo.Name;
    }
  }
}
