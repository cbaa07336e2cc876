/*
 * Static helpers that read and write named, typed values in a RegistryOptions. Each setter builds
 * a new RegistryValue with its Type and the matching field. It then replaces any entry of the same
 * name, so names stay unique as long as values are only added through SetValue. The getters read a
 * field without checking Type.
 */
using System;

namespace Utils.RegistryOptions
{
  public class RegistryOptionsCommand
  {
    public static bool GetBoolean(RegistryOptions options, string name)
    {
      RegistryValue v = GetValue(options, name);
      // A missing name reads as false rather than throwing.
      return (v != null) && GetBoolean(v);
    }
    public static bool GetBoolean(RegistryValue value)
    {
      return value.bValue;
    }
    public static Single GetFloat(RegistryValue value)
    {
      return value.fValue;
    }
    public static string GetString(RegistryValue value)
    {
      return value.sValue;
    }
    public static RegistryValue GetValue(RegistryOptions options, string name)
    {
      // Names are compared exactly and case-sensitively, and the first match is returned.
      foreach (RegistryValue value in options.Values)
        if (value.Name == name)
          return value;
      return null;
    }
    public static void SetValue(RegistryOptions options, RegistryValue value)
    {
      RegistryValue v = GetValue(options, value.Name);
      // The old entry is removed before the new one is added, so an updated value moves to the end
      // of the list.
      if (v != null)
        options.Values.Remove(v);
      options.Values.Add(value);
    }
    public static void SetValue(RegistryOptions options, string name, bool value)
    {
      RegistryValue v = new RegistryValue();
      v.Name = name;
      v.Type = RegistryValue.ValueEnum.Boolean;
      v.bValue = value;
      SetValue(options, v);
    }
    public static void SetValue(RegistryOptions options, string name, Single value)
    {
      RegistryValue v = new RegistryValue();
      v.Name = name;
      v.Type = RegistryValue.ValueEnum.Float;
      v.fValue = value;
      SetValue(options, v);
    }
    public static void SetValue(RegistryOptions options, string name, string value)
    {
      RegistryValue v = new RegistryValue();
      v.Name = name;
      v.Type = RegistryValue.ValueEnum.String;
      v.sValue = value;
      SetValue(options, v);
    }
  }
}
