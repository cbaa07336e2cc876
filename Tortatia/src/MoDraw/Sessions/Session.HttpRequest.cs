using System.Net.Http;
using Newtonsoft.Json;

namespace MoDraw.Sessions {
    public static partial class Session {
        /// <summary>
        /// Gets the url and reads the JSON reply as T, whatever the status code.
        /// </summary>
        private static T HTTPRequest<T>(string url) {
            using (var client = new HttpClient()) {
                string result = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<T>(result);
            }
        }
    }
}
