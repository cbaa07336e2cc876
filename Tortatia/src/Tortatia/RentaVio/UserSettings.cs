/*
 * Stores string key/value settings as an indented JSON dictionary in a file under the user's
 * roaming application data folder. The constructor fixes the path and loads the file if it exists.
 * GetValue turns a stored JSON string back into T, and SetValue turns a value into JSON and
 * rewrites the whole file at once. Read, write and parse errors are swallowed, so callers get
 * defaults or the in-memory dictionary, never exceptions.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace Tortatia.RentaVio
{
    public class UserSettings
    {
        public Dictionary<string, string> Settings { get; set; }
        private string SettingsPath { get; }

        public UserSettings()
        {
            Settings = new Dictionary<string, string>();
            // Settings live under the roaming application data folder in "Tortatia inc\RentaVio".
            var folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Tortatia inc", "RentaVio");
            SettingsPath = Path.Combine(folder, "RentaVio.settings");

            if (File.Exists(SettingsPath))
            {
                Load();
            }
        }

        private void Load()
        {
            try
            {
                string json = File.ReadAllText(SettingsPath);
                // A JSON null yields an empty dictionary; on an exception Settings keeps the empty
                // one from the constructor.
                Settings = JsonConvert.DeserializeObject<Dictionary<string, string>>(json) ?? new Dictionary<string, string>();
            }
            catch (System.Exception)
            {
                // Handle file read/deserialization errors gracefully
            }
        }

        private void Save()
        {
            try
            {
                string json = JsonConvert.SerializeObject(Settings, Formatting.Indented);
                // The folder may not exist yet, because the constructor never creates it.
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
                File.WriteAllText(SettingsPath, json);
            }
            catch (System.Exception)
            {
                // Handle file write errors gracefully
            }
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            if (Settings.ContainsKey(key))
            {
                try
                {
                    // Each stored value is itself JSON: SetValue("Width", 800) stores "800", and
                    // GetValue<int>("Width", 0) returns 800. Text that won't parse as T returns
                    // defaultValue.
                    return JsonConvert.DeserializeObject<T>(Settings[key]);
                }
                catch (System.Exception)
                {
                    // Handle deserialization errors gracefully
                    return defaultValue;
                }
            }
            return defaultValue;
        }

        public void SetValue<T>(string key, T value)
        {
            Settings[key] = JsonConvert.SerializeObject(value);
            // Every SetValue writes the file; if the write fails, the new value stays in memory
            // but is not saved.
            Save();
        }
    }
}
