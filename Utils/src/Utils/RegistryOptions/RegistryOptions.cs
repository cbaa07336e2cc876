/*
 * Serializable list of named RegistryValue entries, kept up to date through
 * RegistryOptionsCommand.
 */
using System;

namespace Utils.RegistryOptions
{
  [Serializable]
  public class RegistryOptions
  {
    public Core.GenericCollection<RegistryValue> Values = new Core.GenericCollection<RegistryValue>();
    public RegistryOptions()
    {
    }
  }
}
