/*
 * Extends the route-bound client API with connection and credential state that lives in the proxy.
 * That state covers a connected user and a current user, set-user and password accessors, and a
 * default role. It also adds overloads of the project, template, material and logging members that
 * drop the leading user argument of their IMoClientNew counterparts.
 */
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;

namespace Tortatia.MoClient
{
  public interface IMoClientProxy : IMoClientNew
  {
    bool MoNetLogin { get; set; }

    /// <summary>
    /// ConnectedUser and CurrentUser are separate properties, and SetCurrentUser, SetDefaultUser
    /// and UseUserInfos sit beside them.
    /// </summary>
    UserInfos ConnectedUser { get; }

    UserInfos CurrentUser { get; }

    void Connect();

    void SetCurrentUser(string user);

    void SetDefaultUser();

    void SetUser(string user);

    void SetPassword(string password);

    string GetUser();

    string GetPassword();

    void UseUserInfos(UserInfos userInfos);

    void SetCredentials(string user, string password);

    /// <summary>
    /// The secretKey overload matches the three-argument credential check in
    /// IMoMoneyDB.ValidateMoDrawCredentials.
    /// </summary>
    void SetCredentials(string user, string password, string secretKey);

    void SetDefaultRole();

    QuoteProcess.RoleEnum GetDefaultRole();

    void SaveProject(string project, ProjectParameter[] parameters, byte[] data);

    byte[] OpenProject(string project);

    byte[] OpenProjectReadOnly(string project);

    ProjectDescription[] GetProjects();

    void DeleteProjects(string[] projects);

    ProjectLock GetProjectLock(string project);

    void SelectProjectVersion(string project, int version);

    string GetNextProjectName();

    string GetProjectQuoteName(string project, string opportunityId);

    string[] GetTemplates();

    byte[] OpenTemplate(string templateName);

    void DeleteTemplate(string templateName);

    void SaveTemplate(string templateName, byte[] data);

    Material GenerateMaterial(string project, string country, string language, ItemRequest itemRequest);

    Material[] GenerateMaterials(string project, string country, string language, ItemRequest[] requests);

    /// <summary>
    /// Builds materials from a sequence of product strings, with no project, country or language
    /// arguments.
    /// </summary>
    Material[] GenerateMaterials(System.Collections.Generic.IEnumerable<string> products);

    void LogMessage(string group, string message);
  }

}
