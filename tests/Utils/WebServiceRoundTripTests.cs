/*
 * Hosts ProjectService on a real HttpListener at a free loopback port. A background thread accepts
 * requests and passes each one to the thread pool, which runs Process and records anything that
 * escaped it. ProjectProxy calls in with basic credentials and an extra culture argument, and its
 * failures reach the test as HttpException. The tests check how arguments travel and how 401, 404
 * and gateway error pages come back. They also check a raw POST with no body, and that credentials
 * given to one GET do not stay on the HttpClient.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Foundation.WebServices;
using Xunit;

namespace Tests.Utils;

/// <summary>
/// A proxy call goes through a real HttpListener on this machine to an HttpServiceProvider.
/// </summary>
public class WebServiceRoundTripTests : IDisposable
{
    public class Found
    {
        public string User;
        public string Query;
        public string Name;
        public int Count;
        public string[] Tags;
    }

    public class ProjectService : HttpServiceProvider<ProjectService>
    {
        protected override void Authorize(HttpListenerContext context)
        {
            // The header is expected to start with "Basic "; the rest is Base64 of user:password.
            var header = context.Request.Headers["Authorization"].Substring("Basic ".Length);
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header)).Split(':');
            // Only the password is checked; any other value gives InvalidPassword, which the
            // caller sees as 401.
            if (pair[1] != "secret")
                throw new HttpException(HttpError.InvalidPassword);
            SetCredentials(context, new HttpCredentials(pair[0], pair[1], context.Request.Headers["SecretKey"]));
        }

        [HttpRoute("/projects/find")]
        public Found Find(string name, int count, string[] tags)
        {
            // Returns what the server saw: the user from the credentials, the raw query string,
            // and the decoded arguments.
            return new Found
            {
                User = GetCurrentCredentials().User,
                Query = GetCurrentHttpListenerContext().Request.Url.Query,
                Name = name,
                Count = count,
                Tags = tags
            };
        }

        [HttpRoute("/projects/open")]
        public Found Open(string name) => throw new HttpException(404, "Not found", name);
    }

    public class ProjectProxy : HttpServiceProxy<ProjectService>
    {
        public ProjectProxy(string baseUrl, string password) : base(baseUrl)
        {
            // The user and key are fixed; only the password comes from the test, so it can be
            // right or wrong.
            User = "anna";
            Password = password;
            SecretKey = "key";
            CurrentVersion = "1";
        }

        /// <summary>
        /// Calls the service method by its name, "Find", with the arguments in order.
        /// </summary>
        public Found Find(string name, int count, string[] tags) => Invoke<Found>("Find", name, count, tags);

        public Found Open(string name) => Invoke<Found>("Open", name);

        /// <summary>
        /// Adds culture=fr-CA to every request's query, after the call's own arguments.
        /// </summary>
        protected override Dictionary<string, string> GetExtraQueryArguments() => new() { ["culture"] = "fr-CA" };

        // The program asks the user to retry; here the failure ends the call.
        protected override void ManageException(HttpException ex, string url, string json) => throw ex;
    }

    private readonly HttpListener Listener = new();
    private readonly string BaseUrl;
    // What each request leaves escaping Process, null when nothing: the server stand-in runs it on
    // a bare thread, so an escaping exception ends the server.
    private readonly BlockingCollection<Exception> Escaped = new();

    /// <summary>
    /// The address of a loopback port that is free now.
    /// </summary>
    private static string FreeLoopbackUrl()
    {
        // Port 0 lets the system pick a free port; the probe is stopped so the listener can then
        // take it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return $"http://127.0.0.1:{port}";
    }

    public WebServiceRoundTripTests()
    {
        BaseUrl = FreeLoopbackUrl();
        // An HttpListener prefix must end with a slash.
        Listener.Prefixes.Add(BaseUrl + "/");
        Listener.Start();
        var service = new ProjectService();
        new Thread(() =>
        {
            try
            {
                // Loops until Close; GetContext then throws, and the outer catch ends the thread.
                while (Listener.IsListening)
                {
                    var context = Listener.GetContext();
                    // Each request goes to the thread pool, so a slow one does not hold up
                    // accepting the next.
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        Exception escaped = null;
                        try
                        {
                            service.Process(context);
                        }
                        catch (Exception ex)
                        {
                            escaped = ex;
                        }
                        // One entry per request: null when Process returned normally.
                        Escaped.Add(escaped);
                    });
                }
            }
            catch (Exception)
            {
                // the listener was closed
            }
        }) { IsBackground = true }.Start();
    }

    public void Dispose() => Listener.Close();

    [Fact]
    public void ArgumentsTravelAsJsonAndStringsAlsoInTheQuery()
    {
        // A string with a space and an ampersand, an int, and an array.
        var found = new ProjectProxy(BaseUrl, "secret").Find("a b&c", 3, new[] { "x", "y" });

        Assert.Equal("anna", found.User);
        // Only the string argument appears in the query, escaped as %20 and %26, followed by the
        // extra culture argument.
        Assert.Equal("?name=a%20b%26c&culture=fr-CA", found.Query);
        Assert.Equal("a b&c", found.Name);
        Assert.Equal(3, found.Count);
        Assert.Equal(new[] { "x", "y" }, found.Tags);
    }

    [Fact]
    public void ServerErrorReachesTheCallerWithItsCode()
    {
        // The proxy sends password "wrong", which Authorize refuses.
        var ex = Assert.Throws<HttpException>(() => new ProjectProxy(BaseUrl, "wrong").Find("a", 1, null));

        Assert.Equal(401, ex.Error.Code);
        Assert.Equal("Authentication failed", ex.Error.Message);
    }

    [Fact]
    public void RouteErrorReachesTheCallerWithItsCode()
    {
        var ex = Assert.Throws<HttpException>(() => new ProjectProxy(BaseUrl, "secret").Open("plan"));

        Assert.Equal(404, ex.Error.Code);
        // The name given to Open comes back as the error's details.
        Assert.Equal("plan", ex.Error.Details);
    }

    [Fact]
    public void AnHtmlErrorPageReachesTheCallerAsAnHttpException()
    {
        // A gateway in front of the service answers with its own HTML page, not an HttpError.
        var url = FreeLoopbackUrl();
        using var gateway = new HttpListener();
        gateway.Prefixes.Add(url + "/");
        gateway.Start();
        // Answers only the first request, with a 502 and an HTML body that is not JSON.
        gateway.BeginGetContext(result =>
        {
            var response = gateway.EndGetContext(result).Response;
            response.StatusCode = 502;
            var page = Encoding.ASCII.GetBytes("<html><body>Bad Gateway</body></html>");
            response.OutputStream.Write(page, 0, page.Length);
            response.Close();
        }, null);

        Assert.Throws<HttpException>(() => new ProjectProxy(url, "secret").Find("a", 1, null));
    }

    [Fact]
    public void GetWithCredentialsLeavesLaterRequestsOfTheClientWithoutThem()
    {
        // This server answers each request with the Authorization header it got, as a JSON string.
        var url = FreeLoopbackUrl() + "/";
        using var echo = new HttpListener();
        echo.Prefixes.Add(url);
        echo.Start();
        new Thread(() =>
        {
            try
            {
                while (echo.IsListening)
                {
                    var context = echo.GetContext();
                    // A missing header is concatenated as empty, so the body is the JSON string
                    // "".
                    var body = Encoding.UTF8.GetBytes("\"" + context.Request.Headers["Authorization"] + "\"");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // the listener was closed
            }
        }) { IsBackground = true }.Start();
        using var client = new System.Net.Http.HttpClient();

        // The first GET is sent with credentials and gets back the same Authorization value the
        // proxy would build.
        Assert.Equal(HttpServiceProxy<ProjectService>.CreateAuthorizationValue("anna", "secret"),
            Foundation.HttpClientExtension.GetAsync<string>(client, url, "anna", "secret").Result);
        // A later plain GET on the same client arrives without an Authorization header.
        Assert.Equal("\"\"", client.GetStringAsync(url).Result);
    }

    [Fact]
    public void PostWithoutBodyIsRefusedAndNothingEscapesProcess()
    {
        var uri = new Uri(BaseUrl);
        // Raw TCP, so the POST goes out with no body and no Content-Length header.
        using (var client = new TcpClient(uri.Host, uri.Port))
        {
            var request = Encoding.ASCII.GetBytes($"POST /projects/find HTTP/1.1\r\nHost: {uri.Authority}\r\n" +
                $"Authorization: {HttpServiceProxy<ProjectService>.CreateAuthorizationValue("anna", "secret")}\r\n\r\n");
            client.GetStream().Write(request, 0, request.Length);
            // The listener answers 411, Length Required.
            Assert.StartsWith("HTTP/1.1 411", new StreamReader(client.GetStream()).ReadLine());
        }

        // Waits up to 5000 ms for the request's entry; null means Process returned without an
        // exception escaping it.
        Assert.True(Escaped.TryTake(out var escaped, 5000));
        Assert.Null(escaped);
    }
}
