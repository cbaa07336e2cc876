/*
 * Holds app-wide state and helpers: the current document, an update event that any code can raise
 * through Update, and Json.NET round-tripping with full type names and preserved references, which
 * Clone uses to deep-copy an object by serializing it and reading it back.
 */
using Tortatia.MoDraw;
using Newtonsoft.Json;
using System;

namespace MoDraw
{
    public static class MoDrawApp
    {
        public static event UpdateHandler UpdateEvent;

        public delegate void UpdateHandler();

        public static Document CurrentDocument = new Document();

        public static object Clone(object obj) => OpenData<object>(SaveData(obj));

        public static T Clone<T>(T obj) => OpenData<T>(SaveData(obj));

        /// <summary>
        /// Deserializes an object of type T from a Json string.
        /// </summary>
        public static T OpenData<T>(string json)
        {
            // Reading goes through MoDrawSerializationBinder, so a type name in the JSON that the
            // binder rejects raises an error here instead of being created.
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
                PreserveReferencesHandling = PreserveReferencesHandling.All,
                SerializationBinder = new MoDrawSerializationBinder()
            };

            try
            {
                return JsonConvert.DeserializeObject<T>(json, settings);
            }
            catch (Exception e)
            {
                // Any failure is shown to the user and swallowed; callers get default(T), which is
                // null for reference types.
                Foundation.Windows.UIService.ShowError(e.Message, "Error");
            }
            return default(T);
        }

        /// <summary>
        /// Serializes an object o to Json.
        /// </summary>
        public static string SaveData(object o)
        {
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
                PreserveReferencesHandling = PreserveReferencesHandling.All
            };

            var data = JsonConvert.SerializeObject(o, Formatting.Indented, settings);
            return data;
        }

        public static void Update()
        {
            UpdateEvent?.Invoke();
        }
    }
}
