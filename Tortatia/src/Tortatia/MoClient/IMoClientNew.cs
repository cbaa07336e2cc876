/*
 * Declares the remote client API. Every member carries an HttpRoute attribute naming a path under
 * /api/. Together they cover projects and templates, project locks and versions, freight requests,
 * discounts, material generation, quote records, opportunities, role permissions and reference
 * lists such as countries, states and colors. Projects and templates move as raw byte arrays: they
 * are opened by user and name, and saved with a ProjectParameter array beside the data. The
 * update-quote members all take the quote name first and return a bool, and all but the last carry
 * one value. A route string does not always repeat its method name: GetDiscountDates maps to
 * discount-dates, and UpdateQuoteNoteOrderEntry maps to update-quote-orderentry-note.
 */
using System;
using Foundation.WebServices;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using static Tortatia.MoMoney.Products.MoProductDB;
using Tortatia.MoMoney2;
using Tortatia.MoNet;
using Material = Tortatia.MoMoney.Material;

namespace Tortatia.MoClient
{
  public interface IMoClientNew
  {
    /// <summary>
    /// Takes an email message along with the freight request; the send-mail route takes the same
    /// message type on its own.
    /// </summary>
    [HttpRoute("/api/add-freight-requests")]
    bool AddFreightRequest(FreightRequest request, EmailMessage message);

    [HttpRoute("/api/countries")]
    Country[] Countries();

    [HttpRoute("/api/create-doc-ticket")]
    string CreateDocTicket();

    [HttpRoute("/api/create-product")]
    string CreateProduct(AbstractMaterial material);

    [HttpRoute("/api/delete-projects")]
    void DeleteProjects(string user, string[] projects);

    [HttpRoute("/api/discount-infos")]
    DiscountInfo[] DiscountInfos();

    [HttpRoute("/api/exit")]
    void Exit();

    [HttpRoute("/api/find-materials")]
    AbstractMaterial[] FindMaterials(string searchExpression);

    /// <summary>
    /// The single form takes one ItemRequest and returns one Material; the plural form below takes
    /// an array and returns an array.
    /// </summary>
    [HttpRoute("/api/generate-material")]
    Material GenerateMaterial(string user, string project, string country, string language, ItemRequest itemRequest);

    [HttpRoute("/api/generate-materials")]
    Material[] GenerateMaterials(string user, string project, string country, string language, ItemRequest[] requests);

    /// <summary>
    /// Both discount queries take a lastModified timestamp as their only argument, while the
    /// discount-names query takes none.
    /// </summary>
    [HttpRoute("/api/discount-dates")]
    DiscountDate[] GetDiscountDates(DateTime lastModified);

    [HttpRoute("/api/discounts")]
    DiscountUnit[] GetDiscounts(DateTime lastModified);

    [HttpRoute("/api/discount-names")]
    DiscountName[] GetDiscountNames();

    [HttpRoute("/api/get-freight-requests")]
    FreightRequest[] GetFreightRequests();

    /// <summary>
    /// Differs from GetFreightRequests only by taking a user id, and its route adds a 2 suffix.
    /// </summary>
    [HttpRoute("/api/get-freight-requests2")]
    FreightRequest[] GetFreightRequests2(string userId);

    [HttpRoute("/api/get-friends-descriptions")]
    UserDescription[] GetFriendsDescriptions();

    [HttpRoute("/api/get-friends-projects")]
    ProjectDescription[] GetFriendsProjects();

    /// <summary>
    /// Takes an explicit from/to DateTime pair, where the plain GetFriendsProjects takes no range.
    /// </summary>
    [HttpRoute("/api/get-friends-projects-from-to")]
    ProjectDescription[] GetFriendsProjectsFromTo(DateTime from, DateTime to);

    [HttpRoute("/api/get-next-project-name")]
    string GetNextProjectName(string user);

    /// <summary>
    /// Returns the lock for one user's project. The get-project-locks and unlock-projects pair
    /// works on ProjectLockDTO arrays instead.
    /// </summary>
    [HttpRoute("/api/get-project-lock")]
    ProjectLock GetProjectLock(string user, string project);

    [HttpRoute("/api/get-project-locks")]
    ProjectLockDTO[] GetProjectLocks();

    [HttpRoute("/api/unlock-projects")]
    bool UnlockProjects(ProjectLockDTO[] projectLockDTOs);

    [HttpRoute("/api/get-projects")]
    ProjectDescription[] GetProjects(string user);

    [HttpRoute("/api/get-taux")]
    float GetTaux();

    [HttpRoute("/api/get-templates")]
    string[] GetTemplates(string user);

    [HttpRoute("/api/get-user-infos")]
    UserInfos GetUserInfos(string user);

    [HttpRoute("/api/get-versions")]
    ProjectDescription[] GetVersions(string user, string project);

    [HttpRoute("/api/log-message")]
    void LogMessage(string user, string group, string message);

    [HttpRoute("/api/minimal-version")]
    string MinimalVersion();

    /// <summary>
    /// The three open routes return raw project bytes. The version variant takes an int version,
    /// the same kind of number that select-project-version takes.
    /// </summary>
    [HttpRoute("/api/open-project")]
    byte[] OpenProject(string user, string project);

    [HttpRoute("/api/open-project-readonly")]
    byte[] OpenProjectReadOnly(string user, string project);

    [HttpRoute("/api/open-project-version")]
    byte[] OpenProjectVersion(string user, string project, int version);

    [HttpRoute("/api/open-template")]
    byte[] OpenTemplate(string user, string templateName);

    [HttpRoute("/api/delete-template")]
    void DeleteTemplate(string user, string templateName);

    [HttpRoute("/api/project-exists")]
    bool ProjectExists(string user, string project);

    /// <summary>
    /// The save route sends the ProjectParameter array and the byte payload in one call.
    /// </summary>
    [HttpRoute("/api/save-project")]
    void SaveProject(string user, string project, ProjectParameter[] parameters, byte[] data);

    [HttpRoute("/api/save-template")]
    void SaveTemplate(string user, string templateName, byte[] data);

    [HttpRoute("/api/select-project-version")]
    void SelectProjectVersion(string user, string project, int version);

    [HttpRoute("/api/send-mail")]
    bool SendMail(EmailMessage message);

    [HttpRoute("/api/states")]
    ProvinceState[] States();

    [HttpRoute("/api/update-db")]
    void UpdateDb();

    [HttpRoute("/api/project-quotename")]
    string GetProjectQuoteName(string user, string project, string opportunityId);

    /// <summary>
    /// Quote statuses are passed as plain ints, and several can be given at once.
    /// </summary>
    [HttpRoute("/api/get-quotes")]
    ProjectDescription[] GetQuotes(int[] statuses);

    /// <summary>
    /// The int limit bounds the request; the opportunity-id search below takes no limit.
    /// </summary>
    [HttpRoute("/api/search-orderid-like")]
    Order[] SearchOrderIdLike(string orderId, int limit);

    [HttpRoute("/api/search-order-from-opportunity-ids")]
    Order[] SearchOrderFromOpportunityIds(string[] opportunityIds);

    [HttpRoute("/api/get-modraw-quotes")]
    MySqlQuote[] GetMoDrawQuotes(string[] quoteIds);

    [HttpRoute("/api/update-quote-techuser")]
    bool UpdateQuoteTechUser(string quoteName, string technician);

    [HttpRoute("/api/update-quote-techhours")]
    bool UpdateQuoteTechHours(string quoteName, double hours);

    [HttpRoute("/api/update-quote-status")]
    bool UpdateQuoteStatus(string quoteName, string status);

    [HttpRoute("/api/update-quote-errorcount")]
    bool UpdateQuoteErrorCount(string quoteName, int errorsCount);

    [HttpRoute("/api/update-quote-errors")]
    bool UpdateQuoteErrors(string quoteName, string errors);

    [HttpRoute("/api/update-quote-producttype")]
    bool UpdateQuoteProductType(string quoteName, string productType);

    /// <summary>
    /// The nullable bool lets a caller send no value as well as true or false.
    /// </summary>
    [HttpRoute("/api/update-quote-modifiedbom")]
    bool UpdateQuoteModifiedBOM(string quoteName, bool? modifiedBOM);

    [HttpRoute("/api/update-quote-productlist")]
    bool UpdateQuoteProductList(string quoteName, string products);

    [HttpRoute("/api/update-quote-productlinelist")]
    bool UpdateQuoteProductLineList(string quoteName, string productLines);

    [HttpRoute("/api/update-quote-orderentry-note")]
    bool UpdateQuoteNoteOrderEntry(string quoteName, string note);

    [HttpRoute("/api/update-quote-csr-note")]
    bool UpdateQuoteNoteCSR(string quoteName, string note);

    [HttpRoute("/api/update-quote-orderentry-sent")]
    bool UpdateQuoteSentOrderEntry(string quoteName, bool value);

    /// <summary>
    /// Carries three values after the quote name: the valid flag, the technician, and an optional
    /// DateTime that may be null.
    /// </summary>
    [HttpRoute("/api/update-quote-tech-post-valid")]
    bool UpdateQuoteTechPostValid(string quoteName, bool valid, string byTech, DateTime? dateTime);


    /// <summary>
    /// Takes and returns a MoMoney2.Quote, so the result arrives as a new object from the route.
    /// </summary>
    [HttpRoute("/api/explode")]
    MoMoney2.Quote Explode(MoMoney2.Quote quote);

    [HttpRoute("/api/monet-getproduct2")]
    Product2[] GetProduct2();

    [HttpRoute("/api/monet-getopportunity")]
    OpportunityWithIdOnly GetOpportunity(string opportunityId);

    /// <summary>
    /// The three opportunity lists are looked up by stage name, by an array of id numbers, or with
    /// no argument at all.
    /// </summary>
    [HttpRoute("/api/monet-getopportunities")]
    MoDraw.SalesforceOpportunity[] GetOpportunities(string stageName);

    [HttpRoute("/api/monet-getopportunitiesfromidnumbers")]
    MoDraw.SalesforceOpportunity[] GetOpportunitiesFromIdNumbers(string[] ids);

    [HttpRoute("/api/monet-getopportunitiesrecentpo")]
    MoDraw.SalesforceOpportunity[] GetOpportunitiesRecentPO();

    [HttpRoute("/api/get-role-permissions")]
    string[] GetRolePermissions(string roleName);

    /// <summary>
    /// The three color routes take no arguments and return DTO arrays for lists, list items and
    /// colors.
    /// </summary>
    [HttpRoute("/api/get-color-lists")]
    ColorListDTO[] GetColorLists();

    [HttpRoute("/api/get-color-list-items")]
    ColorListItemDTO[] GetColorListItems();

    [HttpRoute("/api/get-colors")]
    ColorDTO[] GetColors();
  }
}
