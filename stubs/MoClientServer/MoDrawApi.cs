using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MoClientServer
{
    /// <summary>
    /// The sign-in route of the MoDraw API that MoDraw calls after the MoClient sign-in:
    /// GET .../login?method=modraw&amp;user=...&amp;password=... answers whether the credentials
    /// are those of a user of the data folder. MoNet (Salesforce) sign-in and activation are not
    /// served here: they answer with success false and a message.
    /// </summary>
    public class MoDrawApi
    {
        private readonly DataStore Store;

        public MoDrawApi(DataStore store)
        {
            Store = store;
        }

        public void Process(HttpListenerContext context)
        {
            var request = context.Request;
            JObject result;
            if (request.Url.AbsolutePath.EndsWith("/login") && request.QueryString["method"] == "modraw")
            {
                bool valid = Store.CheckPassword(request.QueryString["user"] ?? "", request.QueryString["password"] ?? "");
                result = valid
                    ? new JObject { ["success"] = true, ["salesforce_login"] = "" }
                    : new JObject { ["success"] = false, ["message"] = "Invalid user or password" };
            }
            else
            {
                result = new JObject { ["success"] = false, ["message"] = "Not served by this MoClient stand-in: " + request.Url.AbsolutePath };
            }

            var bytes = Encoding.UTF8.GetBytes(result.ToString());
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
