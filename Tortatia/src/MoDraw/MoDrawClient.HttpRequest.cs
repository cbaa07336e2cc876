using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace MoDraw
{
    public partial class MoDrawClient
    {
        /// <summary>
        /// Posts the JSON body to the url and reads the JSON reply as T.
        /// </summary>
        private T HTTPPostRequest<T>(string url, string json)
        {
            using (var client = new HttpClient())
            {
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = client.PostAsync(url, content).Result;
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
