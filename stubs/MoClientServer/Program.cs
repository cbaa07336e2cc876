using System;
using System.IO;
using System.Net;
using System.Threading;

namespace MoClientServer
{
    /// <summary>
    /// MoClientServer [--data FOLDER] [--url http://localhost:8085/]          serves MoDraw
    /// MoClientServer [--data FOLDER] adduser LOGIN PASSWORD [FULL NAME]      adds a user
    /// The address is the one MoDraw's setting MoClientProxyUrl names (its MoDraw API under
    /// /modraw-api); the data folder defaults to MoClientServer in the user's application data.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MoClientServer");
            string url = "http://localhost:8085/";
            int i = 0;
            for (; i + 1 < args.Length && args[i].StartsWith("--"); i += 2)
            {
                if (args[i] == "--data") folder = args[i + 1];
                else if (args[i] == "--url") url = args[i + 1].TrimEnd('/') + "/";
            }

            var store = new DataStore(folder);
            if (i < args.Length && args[i] == "adduser" && i + 2 < args.Length)
            {
                store.AddUser(args[i + 1], args[i + 2], i + 3 < args.Length ? args[i + 3] : null);
                Console.WriteLine($"User {args[i + 1]} added to {folder}");
                return 0;
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine($"MoClient stand-in on {url} with the data of {folder}");
            Serve(listener, new MoClientService(store), new MoDrawApi(store));
            return 0;
        }

        /// <summary>
        /// Each request is handled on its own thread: routes under /api go to the MoClient
        /// service, routes under /modraw-api to the MoDraw API.
        /// </summary>
        public static void Serve(HttpListener listener, MoClientService service, MoDrawApi api)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
                new Thread(() =>
                {
                    if (context.Request.Url.AbsolutePath.StartsWith("/modraw-api/"))
                        api.Process(context);
                    else
                        service.Process(context);
                }) { IsBackground = true }.Start();
            }
        }
    }
}
