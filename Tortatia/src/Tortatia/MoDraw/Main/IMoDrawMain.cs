/*
 * Contract for the application core. It holds version, option flags, enum managers and the current
 * Project with its windows, output and main form. It covers user switching, creating, opening,
 * cloning, saving and deleting projects, room editing, adding systems and objects, selection
 * queries, redraw and zoom, feature checks, logging, news and documentation display, and MoMoney
 * pages.
 */
using Foundation.Data;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
  public interface IMoDrawMain
  {
    string Version { get; set; }

    string LastNewsVersion { get; set; }

    bool Testing { get; set; }

    bool LockIfNecessary { get; set; }

    bool HasOptionSnapOnSystems { get; set; }

    bool HasOptionSnapOnWalls { get; set; }

    EnumManager CultureEnums { get; }

    EnumManager MarketEnums { get; }

    EnumManager SuccessEnums { get; }

    Project Project { get; set; }

    ProjectWindows ProjectWindows { get; }

    MoDrawOutput Output { get; set; }

    IMoDrawForm FormMain { get; set; }

    void Main();

    void Initialize();

    void InitializeSystem();

    void InitializeMoDesigner();

    void ReInitialize();

    void ConnectWithMoNet(string monetLogin);

    void SetDefaultUser();

    void SetOtherUser(string user);

    string GetCurrentUser();

    void NewProject();

    /// <summary>
    /// Opening by name returns a bool, while opening from raw bytes returns nothing.
    /// </summary>
    bool Open(string project);

    void Open(byte[] data);

    bool OpenProjectVersion(string user, string project, int version);

    bool CloneProject(string user, string project);

    void OpenOther(string user, string project);

    /// <summary>
    /// The three-argument overload adds an explicit locking flag.
    /// </summary>
    void OpenOther(string user, string project, bool locking);

    Project OpenProject(string name);

    Project OpenProject(string name, bool readOnly);

    /// <summary>
    /// OpenProject overloads add a readOnly flag and then an owning user; each returns the loaded
    /// Project.
    /// </summary>
    Project OpenProject(string user, string name, bool readOnly);

    bool SaveProject();

    /// <summary>
    /// Every SaveProject overload returns a bool. They vary by whether a project, a user or a
    /// warnIfNotSaved flag is given.
    /// </summary>
    bool SaveProject(Project project, string user);

    bool SaveProject(Project project);

    bool SaveProject(Project project, bool warnIfNotSaved);

    void DeleteProject();

    void RebindCanvas();

    void RebindProject();

    void Redraw();

    void ZoomFitAll();

    void SetCaption(string title);

    void UpdateStatusBar();

    MoDrawViewEnum GetView();

    /// <summary>
    /// BeginRoom takes a room view and pairs with the argument-less EndRoom.
    /// </summary>
    void BeginRoom(RoomView.View eView);

    void EndRoom();

    /// <summary>
    /// A default parameter value comes from the static type at the call site, so isNew is true here
    /// only for calls made through this interface.
    /// </summary>
    void AddSystem(CoreSystem system, bool isNew = true);

    void AddObject(Object2D item);

    /// <summary>
    /// The class constraint lets implementations return null for T.
    /// </summary>
    T GetCoreSystem<T>() where T : class;

    Door GetSelectedDoor();

    Object2D GetSelectedObject();

    SystemRef GetSelectedSystem();

    void DeselectAllTools();

    bool HasFeature(string feature);

    bool HasShowSplashScreen();

    int GetDefaultSeismicZone(string country, string state);

    void LogToServer(string message);

    void ShowMoDrawNews();
    void ShowMoDrawNewsDirect();
    void ShowProtectedDocumentation(string path);

    void ShowMoMoney(PageEnum page);

    /// <summary>
    /// Loads a Project from a ProjectDescription without a user or name argument.
    /// </summary>
    Project LoadProjectOnly(ProjectDescription projectDescription);
  }
}
