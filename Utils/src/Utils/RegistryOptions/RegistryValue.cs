/*
 * One named option whose Type tells which of iValue, bValue, fValue or sValue holds its value.
 */
using System;

namespace Utils.RegistryOptions
{
  [Serializable]
  public class RegistryValue
  {
    public enum ValueEnum
    {
      Boolean,
      Integer,
      Float,
      String
    }
    public String Name;
    public ValueEnum Type;
    public Int32 iValue;
    public Boolean bValue;
    public Single fValue;
    public String sValue;
    public RegistryValue()
    {
    }
  }
}
