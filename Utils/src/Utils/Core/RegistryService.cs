/*
 * Reads, writes and deletes per-user settings under HKEY_CURRENT_USER, at Software\VB and VBA
 * Program Settings\application\section. Each public method first calls CreateSection so that the
 * key path exists, then opens the section key and reads or writes one named value. Integers and
 * booleans are stored as DWORD values, and booleans are read back as "nonzero means true".
 */
using Microsoft.Win32;

namespace Utils.Core
{
    public class RegistryService
    {
        /// <summary>
        /// Only CreateSection uses this constant; the public methods spell out the same path in
        /// literal text, so the two must stay identical.
        /// </summary>
        private const string RegistryRoot = @"Software\VB and VBA Program Settings";

        public static string GetSetting(string application, string section, string key, string defaultValue)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            // GetValue returns defaultValue when the value is missing. A stored DWORD comes back
            // as its number text, for example "5".
            var value = Registry.CurrentUser.OpenSubKey(registryKey).GetValue(key, defaultValue);
            return value.ToString();
        }

        public static int GetSetting(string application, string section, string key, int defaultValue)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            var value = Registry.CurrentUser.OpenSubKey(registryKey).GetValue(key, defaultValue);
            // The cast throws InvalidCastException if the value was stored as a string, for
            // example by the string SaveSetting overload.
            return (int)value;
        }

        public static bool GetSetting(string application, string section, string key, bool defaultValue)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            // The default is passed as 1 or 0 so that a missing value still comes back as an int
            // and the cast below works. For example, default true gives 1, and 1 != 0 returns
            // true.
            var setting = defaultValue ? 1 : 0;
            var value = Registry.CurrentUser.OpenSubKey(registryKey).GetValue(key, setting);
            return (int)value != 0;
        }

        public static void SaveSetting(string application, string section, string key, string value)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            Registry.CurrentUser.OpenSubKey(registryKey, true).SetValue(key, value);
        }

        public static void SaveSetting(string application, string section, string key, int value)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            Registry.CurrentUser.OpenSubKey(registryKey, true).SetValue(key, value, RegistryValueKind.DWord);
        }

        public static void SaveSetting(string application, string section, string key, bool value)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            // With the DWord kind the bool is written as 1 or 0, which is the form the bool
            // GetSetting reads back.
            Registry.CurrentUser.OpenSubKey(registryKey, true).SetValue(key, value, RegistryValueKind.DWord);
        }

        public static void DeleteSetting(string application, string section, string key)
        {
            CreateSection(application, section);
            var registryKey = $@"Software\VB and VBA Program Settings\{application}\{section}";
            // Passing false means a value that is already absent is ignored instead of raising an
            // exception.
            Registry.CurrentUser.OpenSubKey(registryKey, true)?.DeleteValue(key, false);
        }

        /// <summary>
        /// Creates each of the three key levels in turn, and only if it is missing, so repeated
        /// calls leave existing settings alone.
        /// </summary>
        private static void CreateSection(string application, string section)
        {
            var registryKey = Registry.CurrentUser.OpenSubKey("Software", true);
            if (registryKey.OpenSubKey("VB and VBA Program Settings", true) == null)
            {
                registryKey.CreateSubKey("VB and VBA Program Settings");
            }

            registryKey = Registry.CurrentUser.OpenSubKey(RegistryRoot, true);
            if (registryKey.OpenSubKey(application, true) == null)
            {
                registryKey.CreateSubKey(application);
            }

            registryKey = Registry.CurrentUser.OpenSubKey($@"Software\VB and VBA Program Settings\{application}", true);
            // This key is only tested for existence here, so it is opened without write access.
            if (registryKey.OpenSubKey(section) == null)
            {
                registryKey.CreateSubKey(section);
            }
        }
    }
}
