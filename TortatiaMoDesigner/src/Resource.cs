using System.IO;
using System.Reflection;

namespace Tortatia.MoDesigner
{
    internal static class Resource
    {
        static Resource()
        {
            var assembly = typeof(Resource).Assembly;
            foreach (var name in assembly.GetManifestResourceNames())
            {
            }

            // Loaded once when the class is first used; the value is null if the resource name
            // does not match an embedded resource.
            MoDesignerJavascript = GetString(assembly, "Tortatia.MoDesigner.Resources.MoDesigner.js");
        }

        public static string MoDesignerJavascript { get; }


        /// <summary>
        /// Returns null rather than throwing when the named resource is missing.
        /// </summary>
        private static string GetString(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                if (stream==null)
                {
                    return null;
                }

                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
