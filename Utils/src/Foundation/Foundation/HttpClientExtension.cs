namespace Foundation;

using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

public static class HttpClientExtension
{
    //-----------------------------------------------------------------------------------------------------
    public static async Task<T> GetAsync<T>(this HttpClient client, string url, string user, string password)
    {
        // This sets the header on the shared client, so it changes every later request made with
        // that client, not only this one.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password)));

        // A non-success status makes GetStringAsync throw; a successful body is deserialized with
        // Newtonsoft.
        var result = await client.GetStringAsync(url);
        return JsonConvert.DeserializeObject<T>(result);
    }
}
