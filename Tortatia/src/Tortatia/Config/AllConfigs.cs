using System.Configuration;

namespace Tortatia.Config
{
    /// <summary>
    /// The addresses of the services and databases the program uses. Each value is read once from
    /// the appSettings (and connectionStrings) of the program's .config file; an absent setting
    /// falls back to a service on this machine. The values can also be set at run time.
    /// </summary>
    public static class AllConfigs
    {
        /// <summary>
        /// Base address of the MoClient web service; the routes of IMoClientNew are appended.
        /// </summary>
        public static string MoClientProxyUrl { get; set; } = GetSetting("MoClientProxyUrl", "http://localhost:8085");

        /// <summary>
        /// Base address of the MoDraw API (login, activation, MoNet opportunities and quotes).
        /// </summary>
        public static string MoDrawApiBaseUrl { get; set; } = GetSetting("MoDrawApiBaseUrl", "http://localhost:8085/modraw-api");

        /// <summary>
        /// Base address of the documentation site.
        /// </summary>
        public static string DocBaseUrl { get; set; } = GetSetting("DocBaseUrl", "http://localhost:8085");

        /// <summary>
        /// Key of the connected application that MoNet (Salesforce) authorizes.
        /// </summary>
        public static string ConsumerKey { get; set; } = GetSetting("ConsumerKey", "");

        /// <summary>
        /// Address MoNet returns to once the user has authorized MoDraw.
        /// </summary>
        public static string CallbackUrl { get; set; } = GetSetting("CallbackUrl", "http://localhost:8085/monet/callback");

        /// <summary>
        /// The connection string of the named database ("modraw", "mousers", "moproducts"), or a
        /// MySQL database of that name on this machine when the .config file has none.
        /// </summary>
        public static string GetConnectionString(string name)
        {
            var setting = ConfigurationManager.ConnectionStrings[name];
            if (setting != null)
            {
                return setting.ConnectionString;
            }
            return "Server=localhost;Database=" + name;
        }

        private static string GetSetting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }
    }
}
