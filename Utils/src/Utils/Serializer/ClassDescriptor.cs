/*
 * Reflection description of a type for serialization. It holds a name (FullName by default), a
 * kind and the type's public instance fields, leaving out fields marked ExcludeField. Every
 * constructor ends in InitDefault, which can override the given kind. Types implementing
 * ICustomSerialization become CUSTOM, and enums become BASIC.
 */
using System;

using Utils.Core;

namespace Utils.Serializer
{
  public class ClassDescriptor
  {
    public enum ClassTypeEnum
    {
      BASIC,
      CLASS,
      CUSTOM
    }

    public String Name;
    public Type Type;
    public ClassTypeEnum ClassType;
    public GenericCollection<FieldDescriptor> Fields = new GenericCollection<FieldDescriptor>();

    public ClassDescriptor(Type Type)
    {
      this.Type = Type;
      Name = Type.FullName;
      ClassType = ClassTypeEnum.CLASS;
      InitDefault();
    }

    public ClassDescriptor(String Name, Type Type)
    {
      this.Type = Type;
      this.Name = Name;
      ClassType = ClassTypeEnum.CLASS;
      InitDefault();
    }
    public ClassDescriptor(String Name, Type Type, ClassTypeEnum ClassType)
    {
      this.Type = Type;
      this.Name = Name;
      this.ClassType = ClassType;
      InitDefault();
    }

    public void InitDefault()
    {
      if (typeof( ICustomSerialization ).IsAssignableFrom( Type ))
        ClassType = ClassTypeEnum.CUSTOM;
      // Checked after the custom test, so an enum always ends up BASIC.
      if (Type.IsEnum)
        ClassType = ClassTypeEnum.BASIC;
      // GetFields returns public fields only. Static ones are skipped next, so an enum, whose
      // members are public static fields, gets no entries.
      foreach (var field in Type.GetFields())
      {
        var attr = Attribute.GetCustomAttribute( field, typeof( ExcludeFieldAttribute ) );
        if (attr != null)
          continue;
        if (field.IsStatic)
          continue;
        Fields.Add( new FieldDescriptor( field ) );
      }
    }
  }
}
