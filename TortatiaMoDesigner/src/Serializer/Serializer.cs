using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Serializer
{
    /// <summary>
    /// Reads and writes product references, segments and meshes as JSON text.
    /// </summary>
    public static class Serializer
    {
        public static T Load<T>(string data)
        {
            return JsonConvert.DeserializeObject<T>(data);
        }

        public static string Save(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
