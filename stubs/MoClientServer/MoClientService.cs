using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text;
using Foundation.WebServices;
using Newtonsoft.Json.Linq;

namespace MoClientServer
{
    /// <summary>
    /// The routes of the MoClient web service that MoDraw calls, served from the data folder. Every
    /// request is signed in with the Basic credentials of a user of the data folder.
    /// </summary>
    public class MoClientService : HttpServiceProvider<MoClientService>
    {
        private readonly DataStore Store;
        // The lock each connected user holds: the project they opened or saved last.
        private readonly ConcurrentDictionary<string, JObject> Locks = new ConcurrentDictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        public MoClientService(DataStore store)
        {
            Store = store;
        }

        /// <summary>
        /// Reads "Basic base64(login:password)"; an unknown login or a wrong password is refused
        /// with 401.
        /// </summary>
        protected override void Authorize(HttpListenerContext context)
        {
            var (login, password) = ReadBasic(context.Request.Headers["Authorization"]);
            if (Store.GetUserInfos(login) == null)
                throw new HttpException(HttpError.InvalidUser);
            if (!Store.CheckPassword(login, password))
                throw new HttpException(HttpError.InvalidPassword);
            SetCredentials(context, new HttpCredentials(login, password, context.Request.Headers["SecretKey"]));
        }

        public static (string, string) ReadBasic(string header)
        {
            if (header == null || !header.StartsWith("Basic "))
                return ("", "");
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring("Basic ".Length)));
            int colon = pair.IndexOf(':');
            return colon < 0 ? (pair, "") : (pair.Substring(0, colon), pair.Substring(colon + 1));
        }

        private string ConnectedUser => GetCurrentCredentials().User;

        [HttpRoute("/api/get-user-infos")]
        public JObject GetUserInfos(string user)
        {
            return Store.GetUserInfos(user) ?? throw new HttpException(HttpError.InvalidUser);
        }

        [HttpRoute("/api/get-friends-descriptions")]
        public JArray GetFriendsDescriptions()
        {
            return new JArray(Store.GetUsers().Select(infos => new JObject
            {
                ["Active"] = true,
                ["Dealership"] = infos["Group"],
                ["EMail"] = infos["EMail"],
                ["FullName"] = infos["Fullname"],
                ["UserName"] = infos["User"],
            }));
        }

        [HttpRoute("/api/minimal-version")]
        public string MinimalVersion()
        {
            return Store.GetSetting("minimal-version", "0.0.0.0");
        }

        [HttpRoute("/api/countries")]
        public JArray Countries() => Store.GetTable("countries");

        [HttpRoute("/api/states")]
        public JArray States() => Store.GetTable("states");

        [HttpRoute("/api/discount-infos")]
        public JArray DiscountInfos() => Store.GetTable("discount-infos");

        [HttpRoute("/api/discount-names")]
        public JArray GetDiscountNames() => Store.GetTable("discount-names");

        [HttpRoute("/api/discount-dates")]
        public JArray GetDiscountDates(DateTime lastModified) => NotExpired(Store.GetTable("discount-dates"), lastModified);

        [HttpRoute("/api/discounts")]
        public JArray GetDiscounts(DateTime lastModified) => NotExpired(Store.GetTable("discounts"), lastModified);

        /// <summary>
        /// The rows that expire after the day of lastModified, and those that never expire.
        /// </summary>
        private static JArray NotExpired(JArray rows, DateTime lastModified)
        {
            return new JArray(rows.Where(row => row["Expiration"] == null || row["Expiration"].Type == JTokenType.Null
                || (DateTime)row["Expiration"] > lastModified.Date));
        }

        /// <summary>
        /// The materials of the requests, made as MoMoneyService makes them but from the product
        /// table "materials" of the data folder (the products database is not part of this
        /// stand-in).
        /// </summary>
        [HttpRoute("/api/generate-materials")]
        public JArray GenerateMaterials(string user, string project, string country, string language, JArray requests)
        {
            return new JArray(requests.Select(request => GenerateMaterial(user, project, country, language, (JObject)request)).Where(material => material != null));
        }

        /// <summary>
        /// A comment from its text; a group (Master) from its description; a direct product from the
        /// price and weight it carries in H and L; a product from the row of its code; an item from
        /// the row of its lookup code and sizes (a row without "Lookup" is no item, one without H, L
        /// or P fits every size). A product or item that the table lacks, and a Telletra carriage
        /// (priced from the products database), give an invalid line; an unknown type none.
        /// </summary>
        [HttpRoute("/api/generate-material")]
        public JObject GenerateMaterial(string user, string project, string country, string language, JObject itemRequest)
        {
            var type = (string)itemRequest["Type"];
            var code = (string)itemRequest["Code"];
            var description = (string)itemRequest["Description"];
            if (type == "Comment")
                return new JObject { ["SystemName"] = "", ["CommentLevel"] = itemRequest["CommentLevel"], ["Description"] = description, ["DescriptionEN"] = description, ["DescriptionFR"] = description };

            var materials = Store.GetTable("materials");
            JToken row = null;
            JObject material;
            switch (type)
            {
                case "Master":
                case "Direct":
                    material = new JObject { ["Product"] = code, ["Description"] = description, ["DescriptionEN"] = description, ["DescriptionFR"] = description, ["ProductLine"] = itemRequest["ProductLine"] };
                    if (type == "Master") material["MaterialType"] = Group;
                    else { material["Price"] = itemRequest["H"]; material["Weight"] = itemRequest["L"]; }
                    break;
                case "Product":
                    row = materials.FirstOrDefault(x => (string)x["Product"] == code);
                    material = row != null ? (JObject)row.DeepClone() : Invalid(code + ": Invalid", "Unknown Product", "Produit inconnu");
                    // Only a group or a no-charge line takes the type that the request asks for.
                    if ((int?)itemRequest["MaterialType"] == Group || (int?)itemRequest["MaterialType"] == NoCharge) material["MaterialType"] = itemRequest["MaterialType"];
                    break;
                case "Item":
                    row = materials.FirstOrDefault(x => (string)x["Lookup"] == code && SameSize(x, itemRequest, "H") && SameSize(x, itemRequest, "L") && SameSize(x, itemRequest, "P"));
                    material = row != null ? (JObject)row.DeepClone() : Invalid(code + " ???", "PRODUCT NOT FOUND", "PRODUIT NON TROUVÉ");
                    material["MaterialType"] = itemRequest["MaterialType"];
                    break;
                case "TelletraCarriage":
                    material = Invalid(itemRequest["Carriage"] + " ???", "PRODUCT NOT FOUND", "PRODUIT NON TROUVÉ");
                    break;
                default:
                    return null;
            }

            material["Count"] = itemRequest["Count"];
            material["Color"] = itemRequest["Color"];
            material["SystemName"] = itemRequest["SystemName"];
            material["Labels"] = new JArray(((JArray)row?["Labels"] ?? new JArray()).Concat((JArray)itemRequest["Labels"] ?? new JArray()).Where(label => (string)label != ""));
            material["SubMaterials"] = new JArray(((JArray)itemRequest["SubRequests"] ?? new JArray())
                .Select(request => GenerateMaterial(user, project, country, language, (JObject)request)));
            return material;
        }

        // Material.MaterialEnum.NoCharge and Group.
        private const int NoCharge = 3;
        private const int Group = 4;

        private static JObject Invalid(string product, string english, string french)
        {
            return new JObject { ["Product"] = product, ["Description"] = english, ["DescriptionEN"] = english, ["DescriptionFR"] = french, ["Invalid"] = true };
        }

        private static bool SameSize(JToken row, JObject request, string size)
        {
            return row[size] == null || Math.Abs((float)row[size] - (float)request[size]) < 0.001f;
        }

        /// <summary>
        /// A freight request is kept with its creation date; the mail that goes with it is logged.
        /// </summary>
        [HttpRoute("/api/add-freight-requests")]
        public bool AddFreightRequest(JObject request, JObject message)
        {
            request["CreationDate"] = DateTime.Now;
            Store.AddRow("freight-requests", request);
            Store.Log(ConnectedUser, "freight-request", message?.ToString(Newtonsoft.Json.Formatting.None));
            return true;
        }

        /// <summary>
        /// This stand-in sends no mail: the mail is logged.
        /// </summary>
        [HttpRoute("/api/send-mail")]
        public bool SendMail(JObject message)
        {
            Store.Log(ConnectedUser, "mail", message?.ToString(Newtonsoft.Json.Formatting.None));
            return true;
        }

        [HttpRoute("/api/get-freight-requests")]
        public JArray GetFreightRequests() => Store.GetTable("freight-requests");

        [HttpRoute("/api/get-freight-requests2")]
        public JArray GetFreightRequests2(string userId)
        {
            return new JArray(Store.GetTable("freight-requests").Where(row => (string)row["MoDrawUser"] == userId));
        }

        /// <summary>
        /// The products of the sales system (MoNet), which the quote lines are matched with.
        /// </summary>
        [HttpRoute("/api/monet-getproduct2")]
        public JArray GetProduct2() => Store.GetTable("product2");

        /// <summary>
        /// The exchange rate the prices are converted with: the setting "taux" of the data folder.
        /// </summary>
        [HttpRoute("/api/get-taux")]
        public float GetTaux() => float.Parse(Store.GetSetting("taux", "1"), System.Globalization.CultureInfo.InvariantCulture);

        [HttpRoute("/api/get-color-lists")]
        public JArray GetColorLists() => Store.GetTable("color-lists");

        [HttpRoute("/api/get-color-list-items")]
        public JArray GetColorListItems() => Store.GetTable("color-list-items");

        [HttpRoute("/api/get-colors")]
        public JArray GetColors() => Store.GetTable("colors");

        [HttpRoute("/api/get-role-permissions")]
        public JArray GetRolePermissions(string roleName) => Store.GetTable("role-permissions-" + roleName);

        [HttpRoute("/api/log-message")]
        public void LogMessage(string user, string group, string message)
        {
            Store.Log(user, group, message);
        }

        /// <summary>
        /// A new ticket, which MoDraw hands to the documentation site (not part of this stand-in).
        /// </summary>
        [HttpRoute("/api/create-doc-ticket")]
        public string CreateDocTicket() => Guid.NewGuid().ToString("N");

        [HttpRoute("/api/exit")]
        public void Exit()
        {
            // The lock the user holds is given back when MoDraw closes.
            Locks.TryRemove(ConnectedUser, out _);
        }

        /// <summary>
        /// "Project N" with the first N that the user's projects do not use.
        /// </summary>
        [HttpRoute("/api/get-next-project-name")]
        public string GetNextProjectName(string user)
        {
            var names = Store.GetProjectNames(user);
            int n = 1;
            while (names.Contains("Project " + n, StringComparer.OrdinalIgnoreCase))
                n++;
            return "Project " + n;
        }

        [HttpRoute("/api/get-projects")]
        public JArray GetProjects(string user)
        {
            return new JArray(Store.GetProjectNames(user).Where(p => Store.ProjectExists(user, p))
                .Select(p => Describe(user, p, Store.GetCurrentVersion(user, p))));
        }

        /// <summary>
        /// The projects of the users whose projects the connected user may see (every user of the
        /// data folder, as get-friends-descriptions) last saved between the two dates.
        /// </summary>
        [HttpRoute("/api/get-friends-projects-from-to")]
        public JArray GetFriendsProjectsFromTo(DateTime from, DateTime to)
        {
            return new JArray(Store.GetUsers().SelectMany(infos => GetProjects((string)infos["User"]))
                .Where(project => (DateTime)project["LastDate"] >= from && (DateTime)project["LastDate"] <= to));
        }

        [HttpRoute("/api/get-versions")]
        public JArray GetVersions(string user, string project)
        {
            return new JArray(Store.GetVersionNumbers(user, project).Select(v => Describe(user, project, v)));
        }

        private JObject Describe(string user, string project, int version)
        {
            var description = Store.GetDescription(user, project, version);
            description["Current"] = version == Store.GetCurrentVersion(user, project);
            return description;
        }

        [HttpRoute("/api/project-exists")]
        public bool ProjectExists(string user, string project) => Store.ProjectExists(user, project);

        /// <summary>
        /// The name of the project's quote, which MoDraw asks for before each save: a project that
        /// has none in the table "quotes" of the data folder is given the next number there.
        /// </summary>
        [HttpRoute("/api/project-quotename")]
        public string GetProjectQuoteName(string user, string project, string opportunityId)
        {
            return Store.ChangeTable("quotes", rows =>
            {
                var quote = rows.FirstOrDefault(x => string.Equals((string)x["Dealer"], user, StringComparison.OrdinalIgnoreCase) && (string)x["Project"] == project);
                if (quote == null)
                    rows.Add(quote = new JObject { ["QuoteName"] = "Q" + (rows.Count + 1).ToString("00000"), ["Dealer"] = user, ["Project"] = project });
                return (string)quote["QuoteName"];
            });
        }

        /// <summary>
        /// Saving, as opening, takes the lock of the project for the connected user.
        /// </summary>
        [HttpRoute("/api/save-project")]
        public void SaveProject(string user, string project, JArray parameters, byte[] data)
        {
            Store.SaveProject(user, project, parameters, data);
            TakeLock(user, project);
        }

        /// <summary>
        /// Opening takes the lock of the project for the connected user, who gives back the one they
        /// held.
        /// </summary>
        [HttpRoute("/api/open-project")]
        public byte[] OpenProject(string user, string project)
        {
            var data = Open(user, project, Store.GetCurrentVersion(user, project));
            TakeLock(user, project);
            return data;
        }

        [HttpRoute("/api/open-project-readonly")]
        public byte[] OpenProjectReadOnly(string user, string project) => Open(user, project, Store.GetCurrentVersion(user, project));

        [HttpRoute("/api/open-project-version")]
        public byte[] OpenProjectVersion(string user, string project, int version) => Open(user, project, version);

        private byte[] Open(string user, string project, int version)
        {
            return Store.OpenProject(user, project, version) ?? throw new HttpException(404, "Not found", $"No project {project} of {user}");
        }

        [HttpRoute("/api/select-project-version")]
        public void SelectProjectVersion(string user, string project, int version)
        {
            Store.SelectVersion(user, project, version);
        }

        [HttpRoute("/api/delete-projects")]
        public void DeleteProjects(string user, string[] projects)
        {
            foreach (var project in projects)
                Store.DeleteProject(user, project);
        }

        [HttpRoute("/api/get-project-lock")]
        public JObject GetProjectLock(string user, string project)
        {
            var held = Locks.Values.FirstOrDefault(x => string.Equals((string)x["User"], user, StringComparison.OrdinalIgnoreCase) && (string)x["Project"] == project);
            return new JObject
            {
                ["ConnectedUser"] = ConnectedUser,
                ["User"] = user,
                ["Project"] = project,
                ["UserLock"] = held?["UserLock"] ?? "",
                ["LastDate"] = held?["LastDate"] ?? DateTime.Now,
                ["Locked"] = held != null,
                ["Opened"] = held != null,
                ["Saved"] = Store.ProjectExists(user, project),
            };
        }

        private void TakeLock(string user, string project)
        {
            Locks[ConnectedUser] = new JObject { ["User"] = user, ["Project"] = project, ["UserLock"] = ConnectedUser, ["LastDate"] = DateTime.Now };
        }

        [HttpRoute("/api/get-templates")]
        public string[] GetTemplates(string user) => Store.GetTemplateNames(user);

        [HttpRoute("/api/open-template")]
        public byte[] OpenTemplate(string user, string templateName) => Store.OpenTemplate(user, templateName);

        [HttpRoute("/api/save-template")]
        public void SaveTemplate(string user, string templateName, byte[] data) => Store.SaveTemplate(user, templateName, data);

        [HttpRoute("/api/delete-template")]
        public void DeleteTemplate(string user, string templateName) => Store.DeleteTemplate(user, templateName);
    }
}
