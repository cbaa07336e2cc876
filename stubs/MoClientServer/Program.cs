using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Dapper;
using MySqlConnector;
using Tortatia.Config;
using Tortatia.MoMoney;
using Tortatia.Products;

namespace MoClientServer
{
    /// <summary>
    /// Stand-in host of the MoClient web service (the service itself is not part of the sources):
    /// MoClientServer [--data FOLDER] [--url http://localhost:8085/]                serves MoDraw
    /// MoClientServer adduser LOGIN PASSWORD [FULL NAME] [--admin]                 adds a user
    /// The address is the one MoDraw's setting MoClientProxyUrl names (its MoDraw API under
    /// /modraw-api); the data folder (the projects' BigData store, the Configurator's file, the
    /// log) defaults to MoClientServer in the user's application data. The databases are those of
    /// the connection strings of MoClientServer.exe.config.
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

            var rest = args.Skip(i).Where(arg => arg != "--admin").ToArray();
            if (rest.Length >= 3 && rest[0] == "adduser")
            {
                AddUser(rest[1], rest[2], rest.Length > 3 ? rest[3] : null, args.Contains("--admin"));
                Console.WriteLine($"User {rest[1]} added");
                return 0;
            }

            RunModules();
            Start(folder);
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine($"MoClient stand-in on {url} with the data of {folder}");
            Serve(listener, new MoClientService(folder), new MoDrawApi(folder));
            return 0;
        }

        /// <summary>
        /// What the service's host does first: it loads the program's content package and runs the
        /// program's drop-in modules.
        /// </summary>
        public static void RunModules()
        {
            ProductApp.Instance.Initialize();
            foreach (var module in Modules<IMoClientModule>())
                module.Run();
            foreach (var module in Modules<IMoConfiguratorModule>())
                module.Run();
        }

        /// <summary>
        /// Then it starts MoMoneyDB on the data folder: the projects' store and the Configurator's
        /// file (the shipped one when the folder has none).
        /// </summary>
        public static void Start(string folder)
        {
            Directory.CreateDirectory(folder);
            var configurator = Path.Combine(folder, "V2Product.configurator");
            var shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "V2Product.configurator");
            if (!File.Exists(configurator) && File.Exists(shipped))
                File.Copy(shipped, configurator);
            MoMoneyDB.Initialize(folder, false);
        }

        /// <summary>
        /// One instance of each class of the program that implements the module type.
        /// </summary>
        private static IEnumerable<T> Modules<T>()
        {
            return typeof(T).Assembly.GetTypes().Where(type => typeof(T).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                .Select(type => (T)Activator.CreateInstance(type)).ToList();
        }

        /// <summary>
        /// Writes the user where MoMoneyDB reads it, activated and allowed MoDraw (an administrator
        /// with admin); a user of that login is replaced. The user activates each machine at its
        /// first sign-in there.
        /// </summary>
        public static void AddUser(string login, string password, string fullName, bool admin = false)
        {
            using (var connection = new MySqlConnection(AllConfigs.GetConnectionString("mousers")))
            {
                connection.Execute("REPLACE INTO mousers.users (UserName, Password, Name, EMail, Activated, MoDraw, IsAdmin) VALUES (@login, @password, @name, @login, 1, 1, @admin)",
                    new { login, password, name = fullName ?? login, admin });
            }
        }

        /// <summary>
        /// A line of the data folder's log.txt, also written to the console: the mail that the
        /// stand-in sends no further, the messages and feedback of MoDraw.
        /// </summary>
        public static void Log(string folder, string user, string group, string message)
        {
            var line = $"{DateTime.Now:s}\t{user}\t{group}\t{message}";
            Console.WriteLine(line);
            lock (typeof(Program))
            {
                File.AppendAllText(Path.Combine(folder, "log.txt"), line + Environment.NewLine);
            }
        }

        /// <summary>
        /// Each request is handled on its own thread: routes under /modraw-api go to the MoDraw
        /// API, the others to the MoClient service.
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
