using System;
using System.Linq;
using System.Net;
using System.Text;
using Dapper;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Tortatia.Config;
using Tortatia.MoMoney;

namespace MoClientServer
{
    /// <summary>
    /// Stand-in for the MoDraw API (a sign-in service that is not part of the sources), over the
    /// users of MoMoneyDB:
    /// .../login?method=modraw&amp;user=&amp;password= answers whether the credentials are a user's;
    /// .../activate?user=&amp;password=&amp;computer_id= records the machine as activated for the user
    /// in mousers.activations, where MoMoneyDB.ValidateMoDrawCredentials finds it;
    /// .../modraw-feedback?subject=&amp;body= and .../modraw-log?section=&amp;message= are logged.
    /// The MoNet (Salesforce) sign-in and its opportunities are not served: they answer with
    /// success false and a message.
    /// </summary>
    public class MoDrawApi
    {
        private readonly string Folder;

        public MoDrawApi(string folder)
        {
            Folder = folder;
        }

        public void Process(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            var route = context.Request.Url.AbsolutePath.Substring("/modraw-api/".Length);
            JObject result;
            if (route == "login" && query["method"] == "modraw")
            {
                result = IsUser(query["user"], query["password"])
                    ? new JObject { ["success"] = true, ["salesforce_login"] = "" }
                    : Failure("Invalid user or password");
            }
            else if (route == "activate")
            {
                result = IsUser(query["user"], query["password"]) ? Activate(query["user"], query["computer_id"]) : Failure("Invalid user or password");
            }
            else if (route == "modraw-feedback" || route == "modraw-log")
            {
                var (group, text) = route == "modraw-log" ? (query["section"], query["message"]) : ("feedback", query["subject"] + ": " + query["body"]);
                Program.Log(Folder, "", group, text);
                result = new JObject { ["success"] = true };
            }
            else
            {
                result = Failure("Not served by this MoClient stand-in: " + context.Request.Url.AbsolutePath);
            }

            var bytes = Encoding.UTF8.GetBytes(result.ToString());
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static JObject Failure(string message) => new JObject { ["success"] = false, ["message"] = message };

        /// <summary>
        /// True when the login is a user of MoMoneyDB and the password is theirs.
        /// </summary>
        private static bool IsUser(string login, string password)
        {
            var user = MoMoneyDB.Instance.GetAllUsers().FirstOrDefault(x => string.Equals(x.UserName, login, StringComparison.OrdinalIgnoreCase));
            return user != null && !string.IsNullOrEmpty(login) && user.Password == password;
        }

        /// <summary>
        /// The computer id is the one that the machine's secret key carries (MoDraw sends both).
        /// </summary>
        private static JObject Activate(string user, string computerId)
        {
            if (string.IsNullOrEmpty(computerId))
                return Failure("No computer id");
            using (var connection = new MySqlConnection(AllConfigs.GetConnectionString("mousers")))
            {
                connection.Execute("INSERT IGNORE INTO mousers.activations (`user`, computer_id, activation_key, description, last_access) VALUES (@user, @computerId, @key, 'MoDraw', NOW())",
                    new { user, computerId, key = Guid.NewGuid().ToString("N") });
            }
            return new JObject { ["success"] = true };
        }
    }
}
