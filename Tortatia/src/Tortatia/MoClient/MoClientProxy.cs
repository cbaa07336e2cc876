/*
 * Acts as the client side of a remote HTTP service. The default instance is created when the type
 * loads; Setup can swap in another IMoClientProxy. Connect shows the login dialog, then
 * SetCredentials stores the login and fetches ConnectedUser. SetDefaultRole picks the role from
 * ConnectedUser, and a minimum-version check runs last. ConnectedUser is the logged-in account.
 * CurrentUser, read through WorkingUser, is the account that project calls act on. Most other
 * methods forward to Invoke with an operation name. Failed calls come back through
 * ManageException, which may register, re-prompt or exit the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Main;
using static Tortatia.MoDraw.Main.QuoteProcess;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using static Tortatia.MoMoney.Products.MoProductDB;
using Tortatia.MoMoney2;
using Tortatia.MoNet;
using Newtonsoft.Json;
using Foundation.WebServices;
using Foundation;
using Tortatia.Config;
using Utils.Core;
using Material = Tortatia.MoMoney.Material;
using Quote = Tortatia.MoMoney2.Quote;
#pragma warning disable CS0618 // Type or member is obsolete

namespace Tortatia.MoClient
{
	/// <summary>
	/// MoClient Proxy
	/// </summary>
	public class MoClientProxy : HttpServiceProxy<IMoClientNew>, IMoClientProxy, IMoClientNew
	{
		/// <summary>
		/// Shared caption for the error dialogs in ManageException and ValidateMinimalVersion.
		/// </summary>
		private const string ErrorCaption = "Error";
		/// <summary>
		/// The initializer runs the constructor when the type loads, so MoMoneyProvider.Instance is
		/// set even if Setup later replaces Instance.
		/// </summary>
		public static IMoClientProxy Instance { get; private set; } = new MoClientProxy();

		/// <summary>
		/// When true, Connect shows no login dialog, and ShowUserNotActivated ends the process
		/// instead of asking for credentials again.
		/// </summary>
		public bool MoNetLogin { get; set; }
		/// <summary>
		/// Project calls act for CurrentUser, so after SetCurrentUser they address the other user's
		/// projects while the login stays the same.
		/// </summary>
		private string WorkingUser => CurrentUser.User;
		public UserInfos ConnectedUser { get; private set; } = new UserInfos();
		public UserInfos CurrentUser { get; private set; } = new UserInfos();

		/// <summary>
		/// Cree une instance pour acceder au web service.
		/// </summary>
		public MoClientProxy()
			: base(AllConfigs.MoClientProxyUrl)
		{
            // Every construction replaces the global MoMoneyProvider.Instance, including the one
            // done by the static initializer.
            MoMoneyProvider.Instance = new ClientMoMoneyProvider();
		}

	    /// <summary>
	    /// Only Instance changes here; the provider set by the default instance's constructor stays
	    /// in place.
	    /// </summary>
	    public static void Setup(IMoClientProxy proxy)
	    {
		    Instance = proxy;
	    }

	    /// <summary>
	    /// Takes user data supplied by the caller without asking the server, and sets both
	    /// ConnectedUser and CurrentUser to the same object before the role is chosen from it.
	    /// </summary>
	    public void UseUserInfos(UserInfos userInfos)
		{
			ConnectedUser = userInfos;
			CurrentUser = userInfos;
			SetDefaultRole();
		}

		/// <summary>
		/// Affiche la borte de connection à MoMoney.
		/// </summary>
		public void Connect()
		{
			// With MoNetLogin set, credentials are assumed to come from elsewhere, so nothing here
			// runs.
			if (MoNetLogin) return;
			MoMoneyForm loginForm = new MoMoneyForm();
			// The process ends with code -1 when the dialog is not confirmed, so the steps below
			// run only after the user confirms.
			if (!loginForm.ShowDialog())
				Environment.Exit(-1);
			// Credentials must be stored before the version check, because MinimalVersion is
			// itself a remote call sent with the login.
			SetCredentials(loginForm.Username, loginForm.Password);
			SetDefaultUser();
			ValidateMinimalVersion();
		}

		/// <summary>
		/// Adds the current login and the client version to the query arguments the base class asks
		/// for, so calls carry User even when they pass no user themselves.
		/// </summary>
		protected override Dictionary<string, string> GetExtraQueryArguments()
		{
			return new Dictionary<string, string>{
					{"login", User},
					{"version", MoDrawMain.Instance.Version},
				};
		}

		protected override void ManageException(HttpException ex, string url, string json)
		{
			// Errors are identified by comparing full message text with the known HttpError
			// values, not by code.
			if (ex.Error.FullMessage == HttpError.UserNotRegistered.FullMessage)
				AutoRegistration();

			else if (ex.Error.FullMessage == HttpError.UserNotActivated.FullMessage)
				ShowUserNotActivated();

			else
			{
				// The clipboard gets three blocks separated by blank lines: the full message, the
				// URL and the JSON. The dialog shows only ShortMessage.
				Clipboard.SetText(ex.Error.FullMessage + "\n\n" + url + "\n\n" + json);
				// Cancel ends the process with -1; Retry simply falls through to the 401 check
				// below.
				if (MessageBox.Show(ex.Error.ShortMessage + "\n\nNOTE:\nA complete error message has been copied in the clipboard.\nYou can now paste this message in an e-mail and send it to support@vendor.example",
						ErrorCaption,
						MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
					Environment.Exit(-1);
				// A 401 opens the login dialog again, which does nothing when MoNetLogin is set.
				if (ex.Error.Code == 401)
					Connect();
			}
		}

		/// <summary>
		/// Version.Parse throws on a malformed string. Versions compare component by component, and
		/// a missing component counts as lower. For example, current 2.5 is below minimal 2.5.0, so
		/// the message appears.
		/// </summary>
		private void ValidateMinimalVersion()
		{
			var minimalVersion = Version.Parse(MinimalVersion());
			var currentVersion = Version.Parse(MoDrawMain.Instance.Version);

			// Versions equal to or newer than the minimum pass; an older one shows the message and
			// exits.
			if (currentVersion.CompareTo(minimalVersion) >= 0) return;

			MessageBox.Show($"MoDraw version {minimalVersion} is now required.\n\nYour current version of MoDraw is {currentVersion}.\n\nPlease contact Tortatia to obtain the latest version.",
				ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			// This exit uses code 0, unlike the -1 used for the other failures in this class.
			Environment.Exit(0);
		}

		private void ShowUserNotActivated()
		{
			// The localized text receives the login as its {0} argument.
			var msg     = string.Format(Globalization.GetText("MoNet.UserNotActivated.Message"), User);
			var caption = Globalization.GetText("MoNet.UserNotActivated.Title");

			MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

			if (MoNetLogin)
				Environment.Exit(-1);

			// Asks for credentials again, which can end in another not-activated error and another
			// pass through here.
			Connect();
		}

		private void AutoRegistration()
		{
			// Activation sends the stored login, password and this machine's UUID. On failure the
			// process exits with -1; on success it simply returns.
			var uuid= NetworkService.GetUUID();
			if (MoNetHelper.Instance.ActivateMoDraw(User, Password, uuid) == false)
				Environment.Exit(-1);
		}

		/// <summary>
		/// Stocke les informations d'identification.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		public void SetCredentials(string user, string password)
		{
			// Uses the secret key held by MoMoneyRegistryService and forwards to the
			// three-argument overload.
			SetCredentials(user, password, MoMoneyRegistryService.Instance.GetSecretKey());
		}

		/// <summary>
		/// Stocke les informations d'identification.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="secretKey"></param>
		public void SetCredentials(string user, string password, string secretKey)
		{
			// User, password, key and version are all set before GetUserInfos, the first remote
			// call, so that call goes out with them.
			SetUser(user);
			SetPassword(password);
			SecretKey = secretKey;
			CurrentVersion = MoDrawMain.Instance.Version;
			// ConnectedUser must be loaded before SetDefaultRole, because GetDefaultRole reads its
			// Administrator flag.
			ConnectedUser = GetUserInfos(User);
			SetDefaultRole();
			// Resets CurrentUser to the login's own data, fetched again from the server, ending
			// any earlier switch made by SetCurrentUser.
			SetDefaultUser();
		}

		public void SetDefaultRole()
		{
			MoClientAccess.SetRole(GetDefaultRole());
		}

		/// <summary>
		/// Checks run in order: developer wins first. An administrator gets Technic, then
		/// ViewerOnly if either role check holds, else Isc. Everyone else gets Amd. For example, an
		/// administrator with neither check true gets Isc.
		/// </summary>
		public RoleEnum GetDefaultRole()
		{
			if (MoClientAccess.IsReallyDeveloper()) return RoleEnum.Developper;

			if (ConnectedUser.Administrator)
			{
				if (MoClientAccess.HasRoleTechnic())
					return RoleEnum.Technic;
				if (MoClientAccess.HasRoleViewerOnly())
					return RoleEnum.ViewerOnly;
				return RoleEnum.Isc;
			}
			return RoleEnum.Amd;
		}

		/// <summary>
		/// Only CurrentUser changes; ConnectedUser, the login and the role set by SetDefaultRole
		/// stay as they were.
		/// </summary>
		public void SetCurrentUser(string user)
		{
			CurrentUser = GetUserInfos(user);
		}

		public void SetDefaultUser()
		{
			SetCurrentUser(User);
		}

		/// <summary>
		/// Redéfinit le login de l'utilisateur.
		/// </summary>
		/// <param name="user"></param>
		public void SetUser(string user)
		{
			// Changes only the login; ConnectedUser and CurrentUser are not refreshed until
			// SetCredentials or SetDefaultUser runs.
			User = user;
		}

		/// <summary>
		/// Retourne le login en cours.
		/// </summary>
		/// <returns></returns>
		public string GetUser()
		{
			return User;
		}

		/// <summary>
		/// Redéfinit le mot de passe.
		/// </summary>
		/// <param name="password"></param>
		public void SetPassword(string password)
		{
			Password = password;
		}

		/// <summary>
		/// Retourne le mot de passe en cours.
		/// </summary>
		/// <returns></returns>
		public string GetPassword()
		{
			return Password;
		}

		/// <summary>
		/// Save a project.
		/// </summary>
		/// <param name="project"></param>
		/// <param name="data"></param>
		public void SaveProject(string project, ProjectParameter[] parameters, byte[] data)
		{
			// Project methods without a user argument use WorkingUser, the CurrentUser's login.
			SaveProject(WorkingUser, project, parameters, data);
		}

		/// <summary>
		/// Open a saved project.
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public byte[] OpenProject(string project)
		{
			return OpenProject(WorkingUser, project);
		}

		/// <summary>
		/// Open a saved project readonly.
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public byte[] OpenProjectReadOnly(string project)
		{
			return OpenProjectReadOnly(WorkingUser, project);
		}

		/// <summary>
		/// Return list of projects.
		/// </summary>
		/// <returns></returns>
		public ProjectDescription[] GetProjects()
		{
			return GetProjects(WorkingUser);
		}

		/// <summary>
		/// Return all templates of the user
		/// </summary>
		/// <returns></returns>
		public string[] GetTemplates()
		{
			// Template methods use ConnectedUser.User, so templates stay those of the logged-in
			// account even after SetCurrentUser.
			return GetTemplates(ConnectedUser.User);
		}

		/// <summary>
		/// Open a saved template.
		/// </summary>
		/// <param name="templateName"></param>
		/// <returns></returns>
		public byte[] OpenTemplate(string templateName)
		{
			return OpenTemplate(ConnectedUser.User, templateName);
		}

		/// <summary>
		/// Delete a template
		/// </summary>
		/// <param name="templateName"></param>
		public void DeleteTemplate(string templateName)
		{
			DeleteTemplate(ConnectedUser.User, templateName);
		}

		/// <summary>
		/// Save a template
		/// </summary>
		/// <param name="templateName"></param>
		/// <param name="data"></param>
		public void SaveTemplate(string templateName, byte[] data)
		{
			SaveTemplate(ConnectedUser.User, templateName, data);
		}

		/// <summary>
		/// Returns locking information for a project.
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public ProjectLock GetProjectLock(string project)
		{
			return GetProjectLock(WorkingUser, project);
		}

		/// <summary>
		/// Returns all project locks.
		/// </summary>
		/// <returns></returns>
		public ProjectLockDTO[] GetProjectLocks()
		{
			return Invoke<ProjectLockDTO[]>("GetProjectLocks");
		}

		public bool UnlockProjects(ProjectLockDTO[] projectLockDTOs)
		{
			// The array is wrapped in an object[] so Invoke receives it as one argument; otherwise
			// it would be spread out as the params array.
			return Invoke<bool>("UnlockProjects", new object[] { projectLockDTOs });
		}

		/// <summary>
		/// Delete projects.
		/// </summary>
		/// <param name="projects"></param>
		public void DeleteProjects(string[] projects)
		{
			DeleteProjects(WorkingUser, projects);
		}

		/// <summary>
		/// Select a version of a project
		/// </summary>
		/// <param name="project"></param>
		/// <param name="version"></param>
		public void SelectProjectVersion(string project, int version)
		{
			SelectProjectVersion(WorkingUser, project, version);
		}

		/// <summary>
		/// Return next project name.
		/// </summary>
		/// <returns></returns>
		public string GetNextProjectName()
		{
			return GetNextProjectName(WorkingUser);
		}

		/// <summary>
		/// Generate a material.
		/// </summary>
		/// <param name="project"></param>
		/// <param name="country"></param>
		/// <param name="language"></param>
		/// <param name="itemRequest"></param>
		/// <returns></returns>
		public Material GenerateMaterial(string project, string country, string language, ItemRequest itemRequest)
		{
			return GenerateMaterial(WorkingUser, project, country, language, itemRequest);
		}

		/// <summary>
		/// Generate materials.
		/// </summary>
		/// <param name="project"></param>
		/// <param name="country"></param>
		/// <param name="language"></param>
		/// <param name="requests"></param>
		/// <returns></returns>
		public Material[] GenerateMaterials(string project, string country, string language, ItemRequest[] requests)
		{
			return GenerateMaterials(WorkingUser, project, country, language, requests);
		}

		public Material[] GenerateMaterials(IEnumerable<string> products)
		{
			// Each product name becomes an ItemRequest through ItemRequest.CreateProduct.
			return GenerateMaterials(products.Select(ItemRequest.CreateProduct));	
		}

		private Material[] GenerateMaterials(IEnumerable<ItemRequest> requests)
		{
			// Project, country and language are sent as empty strings, and the requests are copied
			// into an array for the call.
			return GenerateMaterials(WorkingUser, "", "", "", requests.ToArray());
		}

		public void LogMessage(string group, string message)
		{
			LogMessage(WorkingUser, group, message);
		}

		/// <summary>
		/// Return information about discount date.
		/// </summary>
		/// <returns></returns>
		public DiscountDate[] GetDiscountDates(DateTime lastModified)
		{
			// Passes lastModified to the server, which decides which entries to return.
			return Invoke<DiscountDate[]>("GetDiscountDates", lastModified);
		}

		/// <summary>
		/// Return information about discount.
		/// </summary>
		/// <returns></returns>
		public DiscountUnit[] GetDiscounts(DateTime lastModified)
		{
			return Invoke<DiscountUnit[]>("GetDiscounts", lastModified);
		}

		/// <summary>
		/// Return names of discount.
		/// </summary>
		/// <returns></returns>
		public DiscountName[] GetDiscountNames()
		{
			return Invoke<DiscountName[]>("GetDiscountNames");
		}

		public DiscountInfo[] DiscountInfos()
		{
			return Invoke<DiscountInfo[]>("DiscountInfos");
		}

		public Country[] Countries()
		{
			return Invoke<Country[]>("Countries");
		}

		public ProvinceState[] States()
		{
			return Invoke<ProvinceState[]>("States");
		}

		public string CreateProduct(AbstractMaterial material)
		{
			return Invoke<string>("CreateProduct", material);
		}

		public void DeleteProjects(string user, string[] projects)
		{
			// The string result is discarded.
			Invoke<string>("DeleteProjects", user, projects);
		}

		public void Exit()
		{
			Invoke<string>("Exit");
		}

		public AbstractMaterial[] FindMaterials(string searchExpression)
		{
			return Invoke<AbstractMaterial[]>("FindMaterials", searchExpression);
		}

		public Material GenerateMaterial(string user, string project, string country, string language, ItemRequest itemRequest)
		{
			return Invoke<Material>("GenerateMaterial", user, project, country, language, itemRequest);
		}

		public Material[] GenerateMaterials(string user, string project, string country, string language, ItemRequest[] requests)
		{
			return Invoke<Material[]>("GenerateMaterials", user, project, country, language, requests);
		}

		public UserInfos GetUserInfos(string user)
		{
			return Invoke<UserInfos>("GetUserInfos", user);
		}

		public UserDescription[] GetFriendsDescriptions()
		{
			return Invoke<UserDescription[]>("GetFriendsDescriptions");
		}

		public ProjectDescription[] GetFriendsProjects()
		{
			return Invoke<ProjectDescription[]>("GetFriendsProjects");
		}

		public ProjectDescription[] GetFriendsProjectsFromTo(DateTime from, DateTime to)
		{
			return Invoke<ProjectDescription[]>("GetFriendsProjectsFromTo", from, to);
		}

		public string GetNextProjectName(string user)
		{
			return Invoke<string>("GetNextProjectName", user);
		}

		public ProjectLock GetProjectLock(string user, string project)
		{
			return Invoke<ProjectLock>("GetProjectLock", user, project);
		}

		public ProjectDescription[] GetProjects(string user)
		{
			return Invoke<ProjectDescription[]>("GetProjects", user);
		}

		public float GetTaux()
		{
			return Invoke<float>("GetTaux");
		}

		public string[] GetTemplates(string user)
		{
			return Invoke<string[]>("GetTemplates", user);
		}

		public ProjectDescription[] GetVersions(string user, string project)
		{
			return Invoke<ProjectDescription[]>("GetVersions", user, project);
		}

		public void LogMessage(string user, string group, string message)
		{
			// The non-generic Invoke is used where no result is read.
			Invoke("LogMessage", user, group, message);
		}

		public byte[] OpenProject(string user, string project)
		{
			return Invoke<byte[]>("OpenProject", user, project);
		}

		public byte[] OpenProjectReadOnly(string user, string project)
		{
			return Invoke<byte[]>("OpenProjectReadOnly", user, project);
		}

		public byte[] OpenProjectVersion(string user, string project, int version)
		{
			return Invoke<byte[]>("OpenProjectVersion", user, project, version);
		}

		public byte[] OpenTemplate(string user, string templateName)
		{
			return Invoke<byte[]>("OpenTemplate", user, templateName);
		}

		public void DeleteTemplate(string user, string templateName)
		{
			Invoke("DeleteTemplate", user, templateName);
		}

		public bool ProjectExists(string user, string project)
		{
			return Invoke<bool>("ProjectExists", user, project);
		}

		public void SaveProject(string user, string project, ProjectParameter[] parameters, byte[] data)
		{
			Invoke("SaveProject", user, project, parameters, data);
		}

		public void SaveTemplate(string user, string templateName, byte[] data)
		{
			Invoke("SaveTemplate", user, templateName, data);
		}

		public void SelectProjectVersion(string user, string project, int version)
		{
			Invoke("SelectProjectVersion", user, project, version);
		}

		public bool SendMail(EmailMessage message)
		{
			return Invoke<bool>("SendMail", message);
		}

		public void UpdateDb()
		{
			Invoke("UpdateDb");
		}

		public FreightRequest[] GetFreightRequests()
		{
			return Invoke<FreightRequest[]>("GetFreightRequests");
		}

		public FreightRequest[] GetFreightRequests2(string user)
		{
			return Invoke<FreightRequest[]>("GetFreightRequests2", user);
		}

		public bool AddFreightRequest(FreightRequest request, EmailMessage message)
		{
			return Invoke<bool>("AddFreightRequest", request, message);
		}

		public string MinimalVersion()
		{
			return Invoke<string>("MinimalVersion");
		}

		public string GetProjectQuoteName(string user, string project, string opportunityId)
		{
			return Invoke<string>("GetProjectQuoteName", user, project, opportunityId);
		}

		public string GetProjectQuoteName(string project, string opportunityId)
		{
			// Fills in WorkingUser and forwards to the three-argument overload.
			return GetProjectQuoteName(WorkingUser, project, opportunityId);
		}

		public ProjectDescription[] GetQuotes(int[] statuses)
		{
			// Not scoped to a user; the statuses array passes as the params array itself, so each
			// status is its own argument.
			return Invoke<ProjectDescription[]>(
				"GetQuotes", statuses);
		}

		public Order[] SearchOrderIdLike(string orderId, int limit)
		{
			return Invoke<Order[]>(
				"SearchOrderIdLike", orderId, limit);
		}
		public Order[] SearchOrderFromOpportunityIds(string[] opportunityIds)
		{
			// The cast to object makes the string array a single argument instead of the params
			// list.
			return Invoke<Order[]>("SearchOrderFromOpportunityIds", ( object ) opportunityIds);
		}
		public MySqlQuote[] GetMoDrawQuotes(string[] quoteIds)
		{
			return Invoke<MySqlQuote[]>
				("GetMoDrawQuotes", ( object ) quoteIds);
		}

		public bool UpdateQuoteTechUser(string quoteName, string technician)
		{
			return Invoke<bool>("UpdateQuoteTechUser",
				quoteName, technician);
		}


		public bool UpdateQuoteNoteOrderEntry(string quoteName, string note)
		{
			return Invoke<bool>("UpdateQuoteNoteOrderEntry", quoteName, note);
		}

		public bool UpdateQuoteNoteCSR(string quoteName, string note)
		{
			return Invoke<bool>("UpdateQuoteNoteCSR", quoteName, note);
		}

		public bool UpdateQuoteSentOrderEntry(string quoteName, bool value)
		{
			return Invoke<bool>("UpdateQuoteSentOrderEntry", quoteName, value);
		}

		public bool UpdateQuoteTechPostValid(string quoteName, bool valid,
			string byTech, DateTime? dateTime)
		{
			// dateTime is nullable and is passed on as given, including null.
			return Invoke<bool>("UpdateQuoteTechPostValid", quoteName, valid, byTech, dateTime);
		}

		public bool UpdateQuoteTechHours(string quoteName, double hours)
		{
			return Invoke<bool>("UpdateQuoteTechHours", quoteName, hours);
		}

		public bool UpdateQuoteStatus(string quoteName, string status)
		{
			return Invoke<bool>("UpdateQuoteStatus",
				quoteName, status);
		}

		public bool UpdateQuoteErrorCount(string quoteName, int errorsCount)
		{
			return Invoke<bool>("UpdateQuoteErrorCount",
				quoteName,
				errorsCount);
		}

		public bool UpdateQuoteErrors(string quoteName, string errors)
		{
			return Invoke<bool>("UpdateQuoteErrors",
				quoteName, errors);
		}

		public bool UpdateQuoteProductType(string quoteName, string productType)
		{
			return Invoke<bool>("UpdateQuoteProductType",
				quoteName,
				productType);
		}

		public bool UpdateQuoteModifiedBOM(string quoteName, bool? modifiedBOM)
		{
			// modifiedBOM is nullable and passes through unchanged.
			return Invoke<bool>("UpdateQuoteModifiedBOM",
				quoteName,
				modifiedBOM);
		}

		public bool UpdateQuoteProductList(string quoteName, string products)
		{
			return Invoke<bool>("UpdateQuoteProductList",
				quoteName, products);
		}

		public bool UpdateQuoteProductLineList(string quoteName, string productLines)
		{
			return Invoke<bool>("UpdateQuoteProductLineList",
				quoteName, productLines);
		}

		public Quote Explode(Quote quote)
		{
			return Invoke<Quote>("Explode", quote);
		}

		public Product2[] GetProduct2()
		{
			return Invoke<Product2[]>("GetProduct2");
		}

		public OpportunityWithIdOnly GetOpportunity(string opportunityId)
		{
			return Invoke<OpportunityWithIdOnly>("GetOpportunity", opportunityId);
		}

		public SalesforceOpportunity[] GetOpportunities(string stageName)
		{
			return Invoke<SalesforceOpportunity[]>("GetOpportunities", stageName);
		}

		public SalesforceOpportunity[] GetOpportunitiesFromIdNumbers(string[] ids)
		{
			// Wrapped in object[] for the same reason as UnlockProjects, so the id array arrives
			// as one argument.
			return Invoke<SalesforceOpportunity[]>("GetOpportunitiesFromIdNumbers", new object[] { ids });
		}

		public SalesforceOpportunity[] GetOpportunitiesRecentPO()
		{
			return Invoke<SalesforceOpportunity[]>("GetOpportunitiesRecentPO");
		}

		public string[] GetRolePermissions(string roleName)
		{
			return Invoke<string[]>("GetRolePermissions", roleName);
		}

		public ColorListDTO[] GetColorLists()
		{
			return Invoke<ColorListDTO[]>("GetColorLists");
		}

		public ColorListItemDTO[] GetColorListItems()
		{
			return Invoke<ColorListItemDTO[]>("GetColorListItems");
		}

		public ColorDTO[] GetColors()
		{
			return Invoke<ColorDTO[]>("GetColors");
		}

		public string CreateDocTicket()
		{
			return Invoke<string>("CreateDocTicket");
		}
	}
}
