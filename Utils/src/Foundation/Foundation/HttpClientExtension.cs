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
        // The header goes on this request only, so the shared client's other requests do not carry it.
        using var request = new HttpRequestMessage(HttpMethod.Get, url);
        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password)));

        // A non-success status throws HttpRequestException; a successful body is deserialized with
        // Newtonsoft.
        using var response = await client.SendAsync(request);
        var result = await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
        return JsonConvert.DeserializeObject<T>(result);
    }
}
