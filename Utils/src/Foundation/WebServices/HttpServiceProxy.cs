/*
 * Calls a remote method by name. The route manager supplies the reflected method and its URL part,
 * and the arguments become a JSON body keyed by parameter name. String arguments and extra
 * arguments also go into the query string. The body is POSTed with basic authentication and custom
 * headers, and the JSON reply is deserialized. Any failure surfaces as an HttpException, which is
 * logged and passed to ManageException before the same request is repeated.
 */
namespace Foundation.WebServices;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

public class HttpServiceProxy<T>
{
    protected readonly string BaseUrl;
    protected readonly HttpRoutesManager<T> RoutesManager;
    /// <summary>
    /// User, Password, SecretKey and CurrentVersion are not set in this class; HttpPostRequest
    /// reads them on every attempt, so a change takes effect on the next retry.
    /// </summary>
    protected string Password;
    protected string SecretKey;
    protected string CurrentVersion;
    protected string User;
    private HttpClient Client { get; }

    //---------------------------------------------------------------------------------------------
    protected HttpServiceProxy(string baseUrl)
    {
        this.BaseUrl = baseUrl;
        this.Client = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        this.RoutesManager = new HttpRoutesManager<T>();
    }

    //---------------------------------------------------------------------------------------------
    protected static string CreateQueryArgument(string key, string value)
    {
        // Only the value is escaped, so "a b" becomes "a%20b" while the key goes in as given; a
        // null value makes Uri.EscapeDataString throw ArgumentNullException.
        return key + "=" + Uri.EscapeDataString(value);
    }

    //---------------------------------------------------------------------------------------------
    protected virtual Dictionary<string, string> GetExtraQueryArguments()
    {
        // Hook for arguments added to the query string of every call; the base adds none.
        return new Dictionary<string, string>();
    }

    //---------------------------------------------------------------------------------------------
    protected TResult Invoke<TResult>(string methodName, params object[] args)
    {
        // args must match the method's parameters by position, and fewer arguments than parameters
        // makes args[index] throw IndexOutOfRangeException. Foo(string name, int count) with ("a
        // b", 3) gives the body {"name":"a b","count":3} and the URL BaseUrl + route +
        // "?name=a%20b".
        var methodInfo = this.RoutesManager.GetMethodInfoFromMethodName(methodName);

        var json = CreateInputJson(methodInfo, args);
        var queryString = this.CreateQueryString(methodInfo, args);

        var url = this.BaseUrl + this.RoutesManager.GetUrlName(methodName);
        // A null query string means there are no arguments of either kind, so no "?" is appended.
        if (queryString != null)
        {
            url = url + "?" + queryString;
        }

        return this.HttpPostRequestRetry<TResult>(url, json);
    }

    protected void Invoke(string methodName, params object[] args)
    {
        // The result is read as object and discarded.
        this.Invoke<object>(methodName, args);
    }

    //---------------------------------------------------------------------------------------------
    protected virtual void ManageException(HttpException ex, string url, string json)
    {
        // Retry returns, so the retry loop sends the same request again; Cancel ends the process
        // with exit code −1. An override that throws ends the loop with that exception.
        if (MessageBox.Show(ex.Error.ShortMessage, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand) == DialogResult.Retry)
        {
            return;
        }

        Environment.Exit(-1);
    }

    //---------------------------------------------------------------------------------------------
    public static string CreateAuthorizationValue(string user, string password)
    {
        // Builds Basic credentials from the UTF-8 "user:password": user "u" and password "p" give
        // "Basic dTpw". A null user or password counts as empty in the concatenation.
        return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
    }


    //---------------------------------------------------------------------------------------------
    private static string CreateInputJson(MethodInfo methodInfo, params object[] args)
    {
        var parameters = methodInfo.GetParameters();

        var j = new JObject();
        var index = 0;
        foreach (var pi in parameters)
        {
            // Null arguments bypass JToken.FromObject and become a JSON null property.
            j.Add(pi.Name, args[index] == null ? null : JToken.FromObject(args[index]));
            ++index;
        }

        return j.ToString();
    }

    //---------------------------------------------------------------------------------------------
    private string CreateQueryString(MethodInfo methodInfo, params object[] args)
    {
        var parameters = methodInfo.GetParameters();

        List<string> arguments = new();
        var index = 0;
        foreach (var pi in parameters)
        {
            // Only non-null string parameters reach the query string, through ToString, and they
            // still appear in the JSON body too.
            if (args[index] != null && pi.ParameterType == typeof(string))
            {
                var key = pi.Name;
                var queryName = args[index].ToString();

                arguments.Add(CreateQueryArgument(key, queryName));
            }
            ++index;
        }

        arguments.AddRange(this.GetExtraArgumentStrings());

        if (arguments.Count <= 0)
        {
            return null;
        }
        return string.Join("&", arguments.ToArray());
    }

    //---------------------------------------------------------------------------------------------
    private IEnumerable<string> GetExtraArgumentStrings()
    {
        return this.GetExtraQueryArguments().Select(x => CreateQueryArgument(x.Key, x.Value));
    }

    //---------------------------------------------------------------------------------------------
    protected TResult HttpPostRequest<TResult>(string url, string json)
    {
        try
        {
            // ContentLength below is the UTF-8 byte count, not the character count: "é" is one
            // character but two bytes.
            var jsonBytes = Encoding.UTF8.GetBytes(json);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "POST";
            request.KeepAlive = false;
            // 5 × 60 × 1000 ms is five minutes.
            request.Timeout = 5 * 60 * 1000;
            request.ContentType = "application/json; charset=UTF-8";
            request.ContentLength = jsonBytes.Length;
            request.Headers.Add(HttpRequestHeader.Authorization, CreateAuthorizationValue(User, Password));

            request.Headers.Add("SecretKey", SecretKey);
            request.Headers.Add("CurrentVersion", CurrentVersion);

            using (BinaryWriter writer = new(request.GetRequestStream()))
            {
                // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix, so the
                // body is exactly the JSON.
                writer.Write(jsonBytes);
                writer.Flush();
                writer.Close();
            }

            var response = request.GetResponse();
            var responseStream = response.GetResponseStream();

            if (responseStream == null)
            {
                // With no response stream the call returns default(TResult), which is null for
                // reference types.
                return default;
            }

            TResult result;
            string responseText;
            using (StreamReader reader = new(responseStream))
            {
                responseText = reader.ReadToEnd();
                result = JsonConvert.DeserializeObject<TResult>(responseText);
            }

            return result;
        }
        catch (WebException ex)
        {
            // The four transport failures map to fixed HttpError values without reading any body;
            // for other statuses the server's error JSON is tried.
            switch (ex.Status)
            {
                case WebExceptionStatus.ConnectFailure:
                    throw new HttpException(HttpError.ConnectionFailure);
                case WebExceptionStatus.NameResolutionFailure:
                    throw new HttpException(HttpError.NameResolutionFailure);
                case WebExceptionStatus.Timeout:
                    throw new HttpException(HttpError.Timeout);
                case WebExceptionStatus.RequestCanceled:
                    throw new HttpException(HttpError.RequestCanceled);
                default:
                    var responseStream = ex.Response?.GetResponseStream();
                    if (responseStream == null)
                    {
                        throw new HttpException(ex);
                    }

                    using (StreamReader reader = new(responseStream))
                    {
                        HttpError response;
                        try
                        {
                            response = JsonConvert.DeserializeObject<HttpError>(reader.ReadToEnd());
                        }
                        catch (JsonException)
                        {
                            throw new HttpException(ex);
                        }
                        // This throw is inside the WebException handler, so the catch (Exception)
                        // below does not wrap it again. An empty body gives no HttpError either.
                        throw response != null ? new HttpException(response) : new HttpException(ex);
                    }
            }
        }
        catch (Exception ex)
        {
            // Anything else, such as a reply body that fails to deserialize into TResult, is
            // wrapped in an HttpException.
            throw new HttpException(ex);
        }
    }

    //---------------------------------------------------------------------------------------------
    private TResult HttpPostRequestRetry<TResult>(string url, string json)
    {
        // Each HttpException is logged and handed to ManageException, and then the same URL and
        // body are sent again; with the default handler, only Retry keeps the loop going.
        while (true)
        {
            try
            {
                return this.HttpPostRequest<TResult>(url, json);
            }
            catch (HttpException ex)
            {
                Serilog.Log.Error(ex, "HttpServiceProxy::HttpPostRequestRetry {url}", url);

                this.ManageException(ex, url, json);
            }
        }
    }
}
