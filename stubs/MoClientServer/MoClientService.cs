using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Text;
using Dapper;
using Foundation.WebServices;
using MySqlConnector;
using Newtonsoft.Json;
using Tortatia.Config;
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using Quote = Tortatia.MoMoney2.Quote;
using Tortatia.MoNet;
using static Tortatia.MoMoney.Products.MoProductDB;
using Material = Tortatia.MoMoney.Material;

namespace MoClientServer
{
    /// <summary>
    /// The route layer of the MoClient web service stand-in: every route of IMoClientNew, each
    /// handed on to the program's class that does its work (MoMoneyDB, MoProjectsDB,
    /// MoProjectLocksDB, ServerMoMoneyProvider, ServerColorService, Products.Factory). Freight
    /// requests, mail, log, documentation tickets, the quote's name and explode are small
    /// replacements over the databases; the sales system (MoNet) and the orders have no data here.
    /// Every request is signed in through MoMoneyDB.ValidateMoDrawCredentials.
    /// </summary>
    public class MoClientService : HttpServiceProvider<IMoClientNew>, IMoClientNew
    {
        private readonly string Folder;
        private readonly IMoMoneyProvider Money = new ServerMoMoneyProvider();
        private readonly IColorService Colors = new ServerColorService();

        public MoClientService(string folder)
        {
            Folder = folder;
        }

        /// <summary>
        /// "Basic base64(login:password)" and the machine's secret key: an unknown or empty login, a
        /// wrong password, a user not activated or a machine not registered is refused with 401.
        /// </summary>
        protected override void Authorize(HttpListenerContext context)
        {
            var (login, password) = ReadBasic(context.Request.Headers["Authorization"]);
            var secretKey = context.Request.Headers["SecretKey"];
            MoMoneyDB.Instance.ValidateMoDrawCredentials(login, password, secretKey);
            SetCredentials(context, new HttpCredentials(login, password, secretKey));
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

        private static MySqlConnection Connect(string database) => new MySqlConnection(AllConfigs.GetConnectionString(database));

        // ----- users

        /// <summary>
        /// The infos of the user, of the connected user when none is named (MoDraw asks again with
        /// the login it had when a sign-in with an empty login was refused and the next one passed).
        /// </summary>
        public UserInfos GetUserInfos(string user) => MoMoneyDB.Instance.GetUserInfos(string.IsNullOrEmpty(user) ? ConnectedUser : user);

        public UserDescription[] GetFriendsDescriptions() => MoMoneyDB.Instance.GetFriendsDescriptions(ConnectedUser).ToArray();

        public string[] GetRolePermissions(string roleName) => MoMoneyDB.Instance.GetRolePermissions(roleName);

        public Country[] Countries() => MoMoneyDB.Instance.GetCountries();

        public ProvinceState[] States() => MoMoneyDB.Instance.GetStates();

        public DiscountInfo[] DiscountInfos() => MoMoneyDB.Instance.GetDiscountInfos();

        /// <summary>
        /// Every version of MoDraw is accepted: this stand-in asks for none.
        /// </summary>
        public string MinimalVersion() => "0.0.0.0";

        // ----- projects

        public string[] GetTemplates(string user) => MoProjectsDB.Instance.GetTemplates(user).ToArray();

        public byte[] OpenTemplate(string user, string templateName) => MoProjectsDB.Instance.OpenTemplate(user, templateName);

        public void SaveTemplate(string user, string templateName, byte[] data) => MoProjectsDB.Instance.SaveTemplate(user, templateName, data);

        public void DeleteTemplate(string user, string templateName) => MoProjectsDB.Instance.DeleteTemplate(user, templateName);

        public ProjectDescription[] GetProjects(string user) => MoProjectsDB.Instance.GetProjects(user).ToArray();

        public ProjectDescription[] GetFriendsProjects() => MoProjectsDB.Instance.GetProjects(MoMoneyDB.Instance.GetFriendsDealers(ConnectedUser)).ToArray();

        public ProjectDescription[] GetFriendsProjectsFromTo(DateTime from, DateTime to) => MoProjectsDB.Instance.GetProjects(MoMoneyDB.Instance.GetFriendsDealers(ConnectedUser), from, to).ToArray();

        public ProjectDescription[] GetQuotes(int[] statuses) => MoProjectsDB.Instance.GetQuotes(MoMoneyDB.Instance.GetFriendsDealers(ConnectedUser), statuses).ToArray();

        public ProjectDescription[] GetVersions(string user, string project) => MoProjectsDB.Instance.GetVersions(user, project).ToArray();

        public bool ProjectExists(string user, string project) => MoProjectsDB.Instance.Exists(user, project);

        public void SelectProjectVersion(string user, string project, int version) => MoProjectsDB.Instance.SelectProjectVersion(user, project, version);

        public void DeleteProjects(string user, string[] projects)
        {
            foreach (var project in projects)
                MoProjectsDB.Instance.DeleteProject(user, project);
        }

        /// <summary>
        /// "Project N" with the first N that the user's projects do not use.
        /// </summary>
        public string GetNextProjectName(string user)
        {
            int n = 1;
            while (MoProjectsDB.Instance.Exists(user, "Project " + n))
                n++;
            return "Project " + n;
        }

        /// <summary>
        /// Saving, as opening, takes the lock of the project for the connected user.
        /// </summary>
        public void SaveProject(string user, string project, ProjectParameter[] parameters, byte[] data)
        {
            var table = new Hashtable();
            foreach (var parameter in parameters)
                table[parameter.Name] = parameter.Value;
            MoProjectsDB.Instance.SaveProject(user, project, table, data);
            MoProjectLocksDB.Instance.SetProjectLockSave(ConnectedUser, user, project);
        }

        /// <summary>
        /// The connected user takes the lock of the project and gives back the one they held; an
        /// empty project name (a new project, MoDraw's exit) only gives it back.
        /// </summary>
        public byte[] OpenProject(string user, string project)
        {
            MoProjectLocksDB.Instance.SetProjectLockOpen(ConnectedUser, user, project);
            return MoProjectsDB.Instance.OpenProject(user, project);
        }

        public byte[] OpenProjectReadOnly(string user, string project) => MoProjectsDB.Instance.OpenProject(user, project);

        /// <summary>
        /// The version is the one GetVersions lists: the ID of the project's row of that version.
        /// </summary>
        public byte[] OpenProjectVersion(string user, string project, int version)
        {
            var info = MoProjectsDB.Instance.GetProjectInfo(version);
            if (info == null || !string.Equals(info.Dealer, user, StringComparison.OrdinalIgnoreCase) || info.Project != project)
                throw new HttpException(404, "Not found", $"No version {version} of the project {project} of {user}");
            return MoProjectsDB.Instance.GetProjectData(version);
        }

        public ProjectLock GetProjectLock(string user, string project) => MoProjectLocksDB.Instance.GetProjectLock(ConnectedUser, user, project);

        public ProjectLockDTO[] GetProjectLocks() => MoProjectLocksDB.Instance.GetProjectLocks();

        public bool UnlockProjects(ProjectLockDTO[] projectLockDTOs) => MoProjectLocksDB.Instance.UnlockProjects(projectLockDTOs);

        /// <summary>
        /// MoDraw closes: the lock the user holds is given back.
        /// </summary>
        public void Exit() => MoProjectLocksDB.Instance.SetProjectLockOpen(ConnectedUser, "", "");

        /// <summary>
        /// The name of the project's quote, asked for before each save: the one its current version
        /// has, else the next number after the quote names of the user's prefix (MoProjectsDB's
        /// prefix and year), e.g. 26-00001.
        /// </summary>
        public string GetProjectQuoteName(string user, string project, string opportunityId)
        {
            var current = MoProjectsDB.Instance.GetProjects(user).FirstOrDefault(p => p.Project == project)?.QuoteName;
            if (!string.IsNullOrEmpty(current))
                return current;
            var prefix = MoProjectsDB.Instance.GetCurrentPrefix(user) + "-";
            using (var connection = Connect("modraw"))
            {
                var last = connection.ExecuteScalar<long?>("SELECT MAX(CAST(SUBSTRING(QuoteName, @start) AS UNSIGNED)) FROM modraw.Projects WHERE QuoteName LIKE CONCAT(@prefix, '%')",
                    new { prefix, start = prefix.Length + 1 });
                return prefix + ((last ?? 0) + 1).ToString("00000");
            }
        }

        // ----- quotes of the sales system

        public MySqlQuote[] GetMoDrawQuotes(string[] quoteIds) => MoMoneyDB.Instance.GetMoDrawQuotes(quoteIds);

        public bool UpdateQuoteTechUser(string quoteName, string technician) => MoMoneyDB.Instance.UpdateQuoteTechUser(quoteName, technician);

        public bool UpdateQuoteTechHours(string quoteName, double hours) => MoMoneyDB.Instance.UpdateQuoteTechHours(quoteName, hours);

        public bool UpdateQuoteStatus(string quoteName, string status) => MoMoneyDB.Instance.UpdateQuoteStatus(quoteName, status);

        public bool UpdateQuoteErrorCount(string quoteName, int errorsCount) => MoMoneyDB.Instance.UpdateQuoteErrorCount(quoteName, errorsCount);

        public bool UpdateQuoteErrors(string quoteName, string errors) => MoMoneyDB.Instance.UpdateQuoteErrors(quoteName, errors);

        public bool UpdateQuoteProductType(string quoteName, string productType) => MoMoneyDB.Instance.UpdateQuoteProductType(quoteName, productType);

        public bool UpdateQuoteModifiedBOM(string quoteName, bool? modifiedBOM) => MoMoneyDB.Instance.UpdateQuoteModifiedBOM(quoteName, modifiedBOM);

        public bool UpdateQuoteProductList(string quoteName, string products) => MoMoneyDB.Instance.UpdateQuoteProductList(quoteName, products);

        public bool UpdateQuoteProductLineList(string quoteName, string productLines) => MoMoneyDB.Instance.UpdateQuoteProductLineList(quoteName, productLines);

        public bool UpdateQuoteNoteOrderEntry(string quoteName, string note) => MoMoneyDB.Instance.UpdateQuoteNoteOrderEntry(quoteName, note);

        public bool UpdateQuoteNoteCSR(string quoteName, string note) => MoMoneyDB.Instance.UpdateQuoteNoteCSR(quoteName, note);

        public bool UpdateQuoteSentOrderEntry(string quoteName, bool value) => MoMoneyDB.Instance.UpdateQuoteSentOrderEntry(quoteName, value);

        public bool UpdateQuoteTechPostValid(string quoteName, bool valid, string byTech, DateTime? dateTime) => MoMoneyDB.Instance.UpdateQuoteTechPostValid(quoteName, valid, byTech, dateTime);

        // ----- products and prices

        public Material GenerateMaterial(string user, string project, string country, string language, ItemRequest itemRequest)
        {
            return Money.GenerateMaterial(project, country, language, new[] { itemRequest }).FirstOrDefault();
        }

        public Material[] GenerateMaterials(string user, string project, string country, string language, ItemRequest[] requests)
        {
            return Money.GenerateMaterial(project, country, language, requests);
        }

        public DiscountDate[] GetDiscountDates(DateTime lastModified) => Money.GetDiscountDates(lastModified);

        public DiscountUnit[] GetDiscounts(DateTime lastModified) => Money.GetDiscounts(lastModified);

        public DiscountName[] GetDiscountNames() => Money.GetDiscountNames();

        public float GetTaux() => Money.GetTaux();

        public ColorListDTO[] GetColorLists() => Colors.GetColorLists();

        public ColorListItemDTO[] GetColorListItems() => Colors.GetColorListItems();

        public ColorDTO[] GetColors() => Colors.GetColors();

        public AbstractMaterial[] FindMaterials(string searchExpression) => Factory.FindMaterials(searchExpression);

        public string CreateProduct(AbstractMaterial material) => Factory.Create(material);

        /// <summary>
        /// Reloads the products database.
        /// </summary>
        public void UpdateDb() => Factory.ReInitialize();

        /// <summary>
        /// The quote's lines, a line of a product that the products database does not know marked
        /// invalid (the manufacturing routes that a full explosion adds are not part of this
        /// stand-in).
        /// </summary>
        public Quote Explode(Quote quote)
        {
            foreach (var line in quote.Lines.Where(line => !string.IsNullOrEmpty(line.Product)))
                line.Inv = Factory.Create(line.Product).Invalid;
            return quote;
        }

        // ----- sales system (MoNet) and orders: none on this machine

        public Product2[] GetProduct2() => new Product2[0];

        public OpportunityWithIdOnly GetOpportunity(string opportunityId) => null;

        public SalesforceOpportunity[] GetOpportunities(string stageName) => new SalesforceOpportunity[0];

        public SalesforceOpportunity[] GetOpportunitiesFromIdNumbers(string[] ids) => new SalesforceOpportunity[0];

        public SalesforceOpportunity[] GetOpportunitiesRecentPO() => new SalesforceOpportunity[0];

        public Order[] SearchOrderIdLike(string orderId, int limit) => new Order[0];

        public Order[] SearchOrderFromOpportunityIds(string[] opportunityIds) => new Order[0];

        // ----- freight, mail, log, documentation

        /// <summary>
        /// The request is kept with its creation date; the mail that goes with it is logged.
        /// </summary>
        public bool AddFreightRequest(FreightRequest request, EmailMessage message)
        {
            request.CreationDate = DateTime.Now;
            using (var connection = Connect("modraw"))
            {
                connection.Execute("INSERT INTO modraw.freight_requests (MoDrawUser, CreationDate, Request) VALUES (@user, @date, @json)",
                    new { user = request.MoDrawUser ?? ConnectedUser, date = request.CreationDate, json = JsonConvert.SerializeObject(request) });
            }
            return SendMail(message);
        }

        public FreightRequest[] GetFreightRequests() => ReadFreightRequests("SELECT * FROM modraw.freight_requests", null);

        public FreightRequest[] GetFreightRequests2(string userId) => ReadFreightRequests("SELECT * FROM modraw.freight_requests WHERE MoDrawUser = @userId", new { userId });

        private static FreightRequest[] ReadFreightRequests(string sql, object parameters)
        {
            using (var connection = Connect("modraw"))
            {
                return connection.Query(sql, parameters).Select(row =>
                {
                    var request = JsonConvert.DeserializeObject<FreightRequest>((string)row.Request);
                    request.Id = row.Id;
                    return request;
                }).ToArray();
            }
        }

        /// <summary>
        /// This stand-in sends no mail: the mail is logged.
        /// </summary>
        public bool SendMail(EmailMessage message)
        {
            if (message != null)
                Program.Log(Folder, ConnectedUser, "mail", $"to {message.TO} cc {message.CC} bcc {message.BCC}: {message.Subject} [{string.Join(", ", message.Attachments.Select(a => a.Filename))}] {message.Message}");
            return true;
        }

        public void LogMessage(string user, string group, string message) => Program.Log(Folder, user, group, message);

        /// <summary>
        /// A new ticket, which MoDraw hands to the documentation site (not part of this stand-in).
        /// </summary>
        public string CreateDocTicket() => Guid.NewGuid().ToString("N");
    }
}
