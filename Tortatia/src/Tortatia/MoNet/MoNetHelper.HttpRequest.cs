using System.Net.Http;
using Newtonsoft.Json;

namespace Tortatia.MoNet
{
    public partial class MoNetHelper
    {
        /// <summary>
        /// Gets the url and reads the JSON reply as T, whatever the status code: the MoDraw API
        /// answers its errors with a JSON body too ("success", "message", "reason").
        /// </summary>
        private T HttpRequest<T>(string url)
        {
            using (var client = new HttpClient())
            {
                string result = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<T>(result);
            }
        }
    }
}
