/*
 * Acts as the application-wide coordinator: one static instance holds the current Project, the
 * tool commands, enum managers and option flags. Its methods move projects between the server
 * proxy, the serializer, the undo service and the main form. Main runs startup in a fixed order:
 * error hook and translations, the login loop in Connect, the test-access check, Initialize, then
 * Show. Show creates the main form, loads a fresh default project and blocks in the form's modal
 * dialog. Every open path (by name, clone, version or raw bytes) assigns Project, rebinds it to
 * the canvas, fits the zoom and resets undo history. Saving or opening for another account
 * switches the proxy's current user around the call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Foundation;
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDesigner;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Login;
using Tortatia.MoDraw.Menus;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using Tortatia.MoNet;
using Tortatia.Products;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Model;
using Utils.UI;
using Library = Utils.Model.Library;
using Account = Tortatia.MoDraw.Login.Account;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// This class is used to manage the main functionalities of MoDraw.
    /// </summary>
    public class MoDrawMain : IMoDrawMain
    {
        /// <summary>
        /// A singleton instance that initialize itself.
        /// </summary>
        public static IMoDrawMain Instance = new MoDrawMain();

        #region -- Variables --
        /// <summary>
        /// Starts as an empty Project, so Project is not null before NewProject replaces it during
        /// Show.
        /// </summary>
        private Project _project = new Project();

        /// <summary>
        /// Gets or sets the current <see cref="Project"/>.
        /// Use the MoDrawMain.Project to work in the room
        /// </summary>
        /// <value>
        /// The project.
        /// </value>
        public Project Project
        {
            get => _project;
            set
            {
                _project = value;
                // Assigning a project closes the project windows of any other project, so
                // ShowMoMoney only ever finds a window belonging to the value set here.
                ProjectWindows.CloseAllExcept(value);
            }
        }

        /// <summary>
        /// The culture enums.
        /// </summary>
        public EnumManager CultureEnums { get; } = new EnumManager();

        /// <summary>
        /// The main window.
        /// </summary>
        public IMoDrawForm FormMain { get; set; }

        /// <summary>
        /// Gets or sets the has option snap on systems.
        /// </summary>
        /// <value>
        /// The has option snap on systems.
        /// </value>
        public bool HasOptionSnapOnSystems { get; set; } = true;
        /// <summary>
        /// Gets or sets the has option snap on walls.
        /// </summary>
        /// <value>
        /// The has option snap on walls.
        /// </value>
        public bool HasOptionSnapOnWalls { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether [lock if necessary].
        /// </summary>
        /// <value>
        /// <c>true</c> if [lock if necessary]; otherwise, <c>false</c>.
        /// </value>
        public bool LockIfNecessary { get; set; } = true;

        /// <summary>
        /// The market enums.
        /// </summary>
        public EnumManager MarketEnums { get; } = new EnumManager();

        /// <summary>
        /// Created in the constructor and holds the export helpers and the lazily created printer.
        /// </summary>
        public MoDrawOutput Output { get; set; }
        /// <summary>
        /// Holds the previous RoomView.Current for each BeginRoom so EndRoom can restore it. Calls
        /// must be paired and unwind last-in first-out. EndRoom on an empty stack makes Stack.Pop
        /// throw InvalidOperationException.
        /// </summary>
        protected readonly Stack<RoomView.View> RoomStack = new Stack<RoomView.View>();

        /// <summary>
        /// The success enums.
        /// </summary>
        public EnumManager SuccessEnums { get; } = new EnumManager();

        /// <summary>
        /// Gets or sets a value indicating whether we are running the test.
        /// </summary>
        /// <value>
        /// <c>true</c> if we are running the test; otherwise, <c>false</c>.
        /// </value>
        public bool Testing { get; set; }

        /// <summary>
        /// The tools.
        /// </summary>
        protected readonly GenericCollection<MenuCommand> Tools = new GenericCollection<MenuCommand>();

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the last news version. The version when the lastest news change.
        /// </summary>
        /// <value>
        /// The last news version.
        /// </value>
        public string LastNewsVersion { get; set; }

        /// <summary>
        /// Gets the project windows.
        /// </summary>
        /// <value>
        /// The project windows.
        /// </value>
        public ProjectWindows ProjectWindows { get; } = new ProjectWindows();
        #endregion

        #region -- Methods : Public Non-Static --
        public MoDrawMain() : base()
        {
            // Output is set here, so it exists as soon as the static Instance is constructed.
            Output = new MoDrawOutput();
        }

        /// <summary>
        /// Adds the specified system to the project.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="isNew">False for a system whose maker laid out its rows (the Archive wizard).</param>
        public void AddSystem(CoreSystem system, bool isNew = true)
        {
            // IsNew is set before the properties dialog: a new system has its rows laid out there
            // from the counts chosen, one that is not new keeps its rows. If the dialog is
            // cancelled, nothing is added to the undo history.
            SystemRef item = new SystemRef(system);
            system.IsNew = isNew;
            if (item.ShowProperties() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The flag is cleared only after the dialog returns OK, so later property dialogs
            // treat the system as existing and keep its rows.
            item.SystemTortatia.IsNew = false;
            // The system reaches the project only through this undo action, so an undo can take it
            // back out.
            UndoRedoService.Instance.DoAction(new AddSystemUndoAction(item));
            Redraw();
            Redraw();
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddObject(Object2D item)
        {
            // The undo action takes a list, so the single item is wrapped; one undo removes
            // exactly this object.
            UndoRedoService.Instance.DoAction(new AddObjectUndoAction(new List<Object2D> {item}));
            Redraw();
            Redraw();
        }

        /// <summary>
        /// Begins the room.
        /// </summary>
        /// <param name="eView">The view.</param>
        public void BeginRoom(RoomView.View eView)
        {
            // The room that was current is saved before switching, so a matching EndRoom returns
            // to it.
            RoomStack.Push(RoomView.Current);
            RoomView.Current = eView;
        }

        /// <summary>
        /// Deletes the project.
        /// </summary>
        public void DeleteProject()
        {
            // Only the server copy named like the current project is deleted; the in-memory
            // Project and its canvas are left as they are.
            MoClientProxy.Instance.DeleteProjects(new[] {Project.Name});
        }

        /// <summary>
        /// Deselects all tools.
        /// </summary>
        public void DeselectAllTools()
        {
            foreach (MenuCommand command in Tools)
            {
                // Each registered tool is deactivated, leaving none active until one is chosen
                // again.
                command.Deactivate();
            }
        }

        /// <summary>
        /// Ends the room.
        /// </summary>
        public void EndRoom()
        {
            RoomView.Current = RoomStack.Pop();
        }

        /// <summary>
        /// Gets the selected system.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetCoreSystem<T>() where T : class
        {
            // Returns null when nothing is selected, when the selection is not a SystemRef, or
            // when its SystemTortatia is not a T.
            return GetSelectedSystem()?.SystemTortatia as T;
        }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <returns></returns>
        public string GetCurrentUser()
        {
            // SetOtherUser can change CurrentUser. This may therefore return the owner of the
            // projects being worked on rather than the logged-in ConnectedUser.
            return MoClientProxy.Instance.CurrentUser.User;
        }

        /// <summary>
        /// Gets the default seismic zone.
        /// </summary>
        /// <returns></returns>
        private int GetDefaultSeismicZone()
        {
            // Uses the current user's country and state; NewProject calls this for the new
            // project's seismic zone.
            return GetDefaultSeismicZone(
                MoClientProxy.Instance.CurrentUser.GetCountry(),
                MoClientProxy.Instance.CurrentUser.GetState()
                );
        }

        /// <summary>
        /// Gets the default seismic zone.
        /// </summary>
        /// <param name="country"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public int GetDefaultSeismicZone(string country, string state)
        {
            // Yields -1 when no ProvinceState matches the pair or its zone is null, so callers get
            // a number in every case.
            return ProvinceState.FromCountryState(country, state)?.SeismicZone ?? -1;
        }

        /// <summary>
        /// Gets the selected door.
        /// </summary>
        /// <returns></returns>
        public Door GetSelectedDoor()
        {
            return GetSelectedObject() as Door;
        }

        /// <summary>
        /// Gets the selected <see cref="Object2D"/>.
        /// </summary>
        /// <returns></returns>
        public Object2D GetSelectedObject()
        {
            // Each link of the chain is checked in turn, so this returns null rather than throwing
            // before the canvas, viewer or main object exist.
            if (CanvasEnvironment.Canvas == null) return null;
            if (CanvasEnvironment.Canvas.Viewer == null) return null;
            if (CanvasEnvironment.Canvas.Viewer.MainObject == null) return null;

            return CanvasEnvironment.Canvas.Viewer.MainObject.GetSelectedObject();
        }

        /// <summary>
        /// Gets the selected system.
        /// </summary>
        /// <returns></returns>
        public SystemRef GetSelectedSystem()
        {
            return GetSelectedObject() as SystemRef;
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <returns></returns>
        public MoDrawViewEnum GetView()
        {
            // FormMain is null until Show creates it, so earlier calls report Unknown.
            return FormMain?.GetView() ?? MoDrawViewEnum.Unknown;
        }

        /// <summary>
        /// Determines whether the selected system has the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns></returns>
        public bool HasFeature(string feature)
        {
            SystemRef system = GetSelectedSystem();
            // False when no system is selected, so callers need not null-check first.
            return system != null && system.HasFeature(feature);
        }

        /// <summary>
        /// Initializes MoDraw with required components.
        /// </summary>
        public void Initialize()
        {
            // Set first so every later undo or redo refreshes the main form; the null-conditional
            // covers the time before Show creates FormMain.
            UndoRedoService.Instance.Update = () => FormMain?.UpdateForm();
            // Steps run in this order. InitializeEnums fetches countries, states and discounts
            // from the server, so it needs the connection made by Connect earlier in Main.
            InitializeCanvas();
            InitializePackages();
            InitializeSystem();
            InitializeMoDraw();
            InitializeEnums();
            InitializeMoDesigner();
            InitializeColors();
        }

        private static void InitializeColors()
        {
            ColorListService.Instance.Initialize();
        }

        private void InitializeCanvas()
        {
            // The lock image and the move permission are handed to the canvas before any room is
            // shown.
            CanvasEnvironment.LockImage = MoDrawResources._lock;
            // Passed as a delegate, so the canvas asks for edit permission each time rather than
            // reading a fixed value.
            CanvasEnvironment.CanMoveObject = MoClientAccess.CanEditDocument;
        }

        private void InitializeEnums()
        {
            // The three managers load their entries from embedded resources, not from the server.
            MarketEnums.Initialize(MoDrawResources.markets);
            SuccessEnums.Initialize(MoDrawResources.success);
            CultureEnums.Initialize(MoDrawResources.cultures);

            // Static lists are filled from the server at startup and shared by all code that reads
            // them.
            Tortatia.MoMoney.Country.All = MoClientProxy.Instance.Countries();
            Tortatia.MoMoney.ProvinceState.All = MoClientProxy.Instance.States();
            DiscountInfo.All = MoClientProxy.Instance.DiscountInfos();
        }

        private void InitializePackages()
        {
            ProductApp.Instance.Initialize();
        }

        public void InitializeSystem()
        {
            // The shared product library is loaded before the systems service is initialized.
            InitializeLibrary();
            InitializeMoSystems();
        }

        /// <summary>
        /// Loads the default <see cref="Project"/>.
        /// </summary>
        private void LoadDefault()
        {
            // The default at startup is a brand-new project, not the last one opened.
            NewProject();
        }

        /// <summary>
        /// Writes the message to the event log and to the server.
        /// </summary>
        public void LogToServer(string message)
        {
            // Each sink has its own catch, so a failed event-log write does not stop the server
            // log. Nothing is thrown back to callers, which matters because LogException calls
            // this while handling an error.
            try
            {
                EventLog.WriteEntry("MoDraw", message);
            }
            catch (Exception)
            {
            }
            try
            {
                MoClientProxy.Instance.LogMessage("MoDraw", message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The Main-Function.
        /// </summary>
        public void Main()
        {
            try
            {
                // Registered first, so errors raised from here on are reported through
                // LogException.
                ErrorService.Initialize(LogException);
                if (Testing) CanvasEnvironment.BackGroundColor = Color.FromArgb(224, 224, 255);
                // Translations load before the login loop; InitializeMoDraw loads them a second
                // time during Initialize.
                InitializeTranslations();
                Connect();
                // Runs after Connect, once a user has logged in, and before any component is
                // initialized.
                ValidateMoDrawTest();
                Initialize();
                // Show blocks until the main form closes, so the catch below also covers
                // exceptions that escape the form's modal loop.
                Show();
            }
            catch (Exception ex)
            {
                // Any startup or session failure ends here: it is logged, the user is shown the
                // error, and the user is offered a save.
                ExitWithException(ex);
            }
        }

        private void ValidateMoDrawTest()
        {
            // Only the test build is checked; a normal run returns at once.
            if (!Testing) return;

            if (MoClientAccess.HasFeature("MODRAW_TEST")) return;

            UIService.ShowError("You cannot access MoDraw Test.", "Error");
            // Without the test feature the process ends immediately after the message, with exit
            // code 0.
            Environment.Exit(0);

        }

        /// <summary>
        /// Creates a new project.
        /// </summary>
        public void NewProject()
        {
            // Dates start undefined, the name comes from the server, and discount level, country,
            // state and seismic zone come from the current user.
            Project = new Project
            {
                IsNew = true,
                DateOrdered = {Undefined = true},
                DateShipped = {Undefined = true},
                Name = MoClientProxy.Instance.GetNextProjectName(),
                DiscountLevel = MoClientProxy.Instance.CurrentUser.GetDiscountLevel(),
                Country = MoClientProxy.Instance.CurrentUser.GetCountry(),
                State = MoClientProxy.Instance.CurrentUser.GetState(),
                SeismicZone = {Value = GetDefaultSeismicZone()}
            };

            // The culture is set once the object exists, because SetCulture is a call on the
            // project rather than an initializer value.
            Project.SetCulture(Globalization.GetDefaultProjectCulture());
            // Every new project starts with one rectangular room built from the template.
            RoomTemplate.CreateRoom(RoomTemplate.Rectangle);
            // The canvas is bound to the new room before AfterLoading and the zoom fit, so both
            // act on what is displayed.
            RebindCanvas();
            Project.AfterLoading();
            ZoomFitAll();

            // Reset last, so neither the setup steps nor the previous project's history can be
            // undone.
            UndoRedoService.Instance.Reset();

            FormMain?.UpdateForm();
        }

        /// <summary>
        /// Opens the specified project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public bool Open(string project)
        {
            // The public overload always checks the server lock; only OpenOther can skip it.
            return Open(project, true);
        }

        private bool Open(string projectName, bool locking)
        {
            // Lock
            var (isReadOnly, canOpen, lockMessage) = LockProject(projectName, locking);
            // False when the project is locked and the user declines the read-only offer.
            if (!(canOpen)) return false;

            // Open
            Project project = OpenProject(projectName, isReadOnly);
            // A null result means the server returned no data or the data was not a Project; the
            // current project is then kept.
            if (project == null) return false;
            Project = project;
            Project?.UpdateQuoteBinding();
            // Read-only state is reset before the lock message is added, so the lock reason
            // survives while older reasons are cleared.
            Project.ResetReadOnly();
            if (isReadOnly) Project.AddReason(lockMessage);
            RebindProject();
            Project.AfterOpen();
            ZoomFitAll();
            // History is reset after rebinding, so the loading work itself cannot be undone.
            UndoRedoService.Instance.Reset();

            // The opportunity check runs only once the project is fully shown, so its warning
            // appears over the opened drawing.
            ValidateOpportunity();

            return true;
        }

        private void ValidateOpportunity()
        {
            var message = Project.GetOpportunityIssueMessage();
            // A null message means there is no opportunity issue and nothing is shown.
            if (message is null) return;

            Project.AddReason(message);
            // The message is kept as a reason on the project whatever the answer. OK also opens a
            // web page for the project's Lead.
            if (UIService.ShowWarning(message, Globalization.GetText("Warning"), UIServiceButtons.OKCancel) == UIServiceResult.OK)
            {
                ProcessHelper.OpenUrl($"https://tortatia.lightning.force.com/{Project.Lead}");
            }
        }

        /// <summary>
        /// Opens the project by cloning.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="project">The project.</param>
        public bool CloneProject(string user, string project)
        {
            // Confirm overwrite if exist
            var cloneName = GetCloneName(project);
            // The name is null or empty when the overwrite warning is dismissed without Yes or No,
            // or when no free suffixed name is found; nothing is opened then.
            if (string.IsNullOrEmpty(cloneName)) return false;

            // Open Source
            Project newproject = OpenProject(user, project, true);
            if (newproject == null) return false;

            // Set Caption Without Permission
            SetDefaultUser();

            // Set Project
            Project = newproject;
            Project.UpdateQuoteBinding();

            Project.ResetReadOnly();
            // The cloned project is marked with a test opportunity before it is renamed and saved.
            Project.SetTestOpportunity();

            Project.IsNew = false;
            // Clearing IsNew and renaming here makes SaveProject store the clone under the chosen
            // name.
            Project.Name = cloneName;

            RebindProject();
            Project.AfterOpen();
            ZoomFitAll();
            UndoRedoService.Instance.Reset();

            // Save by Cloning
            if (!SaveProject(Project)) return false;

            // Initialize Caption
            Project.InitializeCaption();
            FormMain?.UpdateForm();

            return true;
        }

        private string GetCloneName(string project)
        {
            // Get my projects
            string myLogin = MoClientProxy.Instance.ConnectedUser.User;
            // Names come from the connected user's own list, not CurrentUser, so the check is
            // against the account the clone is saved to.
            List<string> existingProjects = MoClientProxy.Instance.GetProjects(myLogin)
                .Select(projectDescription => projectDescription.Project)
                .Where(name => !string.IsNullOrEmpty(name))
                .ToList();

            // Check target clone name
            if (!existingProjects.Contains(project)) return project;

            // Ask confirm new name
            switch (UIService.ShowWarning(string.Format(Globalization.GetText("Message.CloneProjectExists.Format"), project), Globalization.GetText("Warning"), UIServiceButtons.YesNo))
            {
                // Yes keeps the existing name, so the save overwrites that project.
                case UIServiceResult.Yes:
                    return project;
                case UIServiceResult.No:
                    // No picks a free numbered name in the form base-n.
                    return GetDerivedCloneName(existingProjects, project);
                default:
                    return null;
            }
        }

        private static string GetDerivedCloneName(ICollection<string> projects , string project)
        {
            // A trailing "-digits" is stripped so numbering restarts from the base. With
            // "Kitchen-2" and existing "Kitchen-1" and "Kitchen-2", the base is "Kitchen", tries 1
            // and 2 fail, and "Kitchen-3" is returned. The greedy match makes "A-1-2" give base
            // "A-1".
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(project, "^(.*)-[0-9]+$");
            var baseName = m.Success ? m.Groups[1].Value : project;

            for (int i = 1; i < 10000; i++)
            {
                var potentialName = $"{baseName}-{i}";
                if (!projects.Contains(potentialName))
                {
                    return potentialName;
                }
            }

            // Reached only when every suffix from 1 to 9999 is taken.
            return null;
        }

        /// <summary>
        /// Opens the project.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="project"></param>
        /// <param name="version"></param>
        public bool OpenProjectVersion(string user, string project, int version)
        {
            // Permission and the current project's AutoID and StageName are read before Project is
            // replaced, because assignment drops them.
            bool canSave = MoClientAccess.CanSaveDocument();
            string autoID = Project.AutoID;
            string stageName = Project.StageName;
            byte[] data = MoClientProxy.Instance.OpenProjectVersion(user, project, version);
            if (data == null) return false;

            Project openedProject = MoDrawSerializer.Instance.LoadFromData(data, true) as Project;
            if (openedProject == null) return false;

            // Open
            Project = openedProject;
            // With save rights, the loaded version takes the current project's identifiers, so a
            // later save continues that record. Without them it opens read-only with a fixed
            // reason.
            if (canSave)
            {
                Project.AutoID = autoID;
                Project.StageName = stageName;
            }
            else
            {
                Project.IsReadOnly = true;
                Project.ReadOnlyReason = "This project is a previsous version and is readonly by default.";
            }
            RebindProject();
            Project.AfterOpen();
            ZoomFitAll();
            UndoRedoService.Instance.Reset();

            return true;
        }

        /// <summary>
        /// Opens the project.
        /// </summary>
        /// <param name="projectDescription"></param>
        public Project LoadProjectOnly(ProjectDescription projectDescription)
        {
            // Loads a project without touching MoDrawMain.Project, the canvas or the undo history.
            // It returns null when no data comes back or the data is not a Project.
            byte[] data = MoClientProxy.Instance.OpenProjectVersion(projectDescription.Dealer, projectDescription.Project, projectDescription.Version);
            if (data == null) return null;

            Project project = MoDrawSerializer.Instance.LoadFromData(data, true) as Project;
            // The project rebinds itself here, instead of going through RebindProject, which would
            // act on the current Project and canvas.
            project?.RebindProject();

            // Open
            project?.AfterOpen();

            return project;
        }

        #region OpenOther

        public void OpenOther(string user, string project)
        {
            OpenOther(user, project, true);
        }

        public void OpenOther(string user, string project, bool locking)
        {
            // The current user is remembered and the proxy switched to the owner, so Open reads
            // that user's project. Only a failed open restores the previous user; on success the
            // owner stays current for later saves.
            string dealer = GetCurrentUser();
            SetOtherUser(user);
            if (!Open(project, locking))
            {
                SetOtherUser(dealer);
            }

            // Redraws whether or not the open succeeded.
            Redraw();
        }

        #endregion

        /// <summary>
        /// Opens the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void Open(byte[] data)
        {
            if (data == null) return;

            // Unlike the server paths, this skips the lock check, read-only reasons and the
            // opportunity check. It returns silently on null data or a non-Project result.
            Project project = MoDrawSerializer.Instance.Load(data, false) as Project;
            if (project == null) return;
            Project = project;
            Project?.UpdateQuoteBinding();
            RebindProject();
            Project?.AfterOpen();
            ZoomFitAll();
            UndoRedoService.Instance.Reset();
        }

        /// <summary>
        /// Opens the project.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Project OpenProject(string name)
        {
            // Opens for the current user with write access.
            return OpenProject(GetCurrentUser(), name, false);
        }

        /// <summary>
        /// Opens the project.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        /// <returns></returns>
        public Project OpenProject(string name, bool readOnly)
        {
            return OpenProject(GetCurrentUser(), name, readOnly);
        }

        /// <summary>
        /// Opens the project.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="name">The name.</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        /// <returns></returns>
        public Project OpenProject(string user, string name, bool readOnly)
        {
            var timer = new TimerService();
            timer.Start();

            // Full collections run before and after the download and deserialization, matching
            // those around serialization in SaveProject.
            GC.Collect();

            // The readOnly flag picks which proxy call fetches the data.
            byte[] data = readOnly
                ? MoClientProxy.Instance.OpenProjectReadOnly(user, name)
                : MoClientProxy.Instance.OpenProject(user, name);

            if (data == null)
            {
                return null;
            }
            // The as-cast gives null when the data is not a Project, and callers treat that like
            // missing data.
            Project project = MoDrawSerializer.Instance.LoadFromData(data, true) as Project;

            GC.Collect();

            timer.Stop();

            return project;
        }

        /// <summary>
        /// Rebinds the canvas.
        /// </summary>
        public void RebindCanvas()
        {
            // A no-op before Show creates the main form, such as during LoadProjectOnly-style
            // loads at startup.
            if (FormMain == null) return;
            FormMain?.SetRoom(Project.CurrentRoom);
        }

        /// <summary>
        /// Rebinds the project.
        /// </summary>
        public void RebindProject()
        {
            // Order matters: the project is corrected, then its references are rebound, then the
            // canvas shows the current room, and AfterLoading runs last on the bound project.
            Project.Correct();
            Project.Rebind();
            RebindCanvas();
            Project.AfterLoading();
        }

        /// <summary>
        /// Redraws this instance.
        /// </summary>
        public void Redraw()
        {
            CanvasEnvironment.Redraw(false);
        }

        /// <summary>
        /// Re initialize.
        /// </summary>
        public void ReInitialize()
        {
            FormMain?.Initialize();
        }

        /// <summary>
        /// Saves the project.
        /// </summary>
        /// <returns></returns>
        public bool SaveProject()
        {
            // Saves the current project and shows warnings when the save does not happen.
            return SaveProject(Project);
        }

        /// <summary>
        /// Saves the current project with a given user.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool SaveProject(Project project, string user)
        {
            // The user in force is restored after the save, so the switch only affects this one
            // call.
            string currentUser = GetCurrentUser();
            SetOtherUser(user);
            bool success = SaveProject(project);
            SetOtherUser(currentUser);
            return success;
        }

        /// <summary>
        /// Saves the project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public bool SaveProject(Project project)
        {
            // Callers without the flag always get warnings on a failed save.
            return SaveProject(project, true);
        }

        /// <summary>
        /// Saves the project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public bool SaveProject(Project project, bool warnIfNotSaved)
        {
            // CheckSave failing stops the save. The read-only warning appears only when the user
            // has no save right, so other refusals return false silently.
            if (!project.CheckSave())
            {
                if (warnIfNotSaved
                    && !MoClientAccess.CanSaveDocument()
                ) project.ShowReadOnlyWarning(Globalization.GetText("Message.ProjectNotSaved.ReadOnly"));
                return false;
            }

            // When the current user differs from the logged-in account, the user must confirm
            // saving to that account; a No cancels the save.
            if (!ValidateSameUser())
            {
                if (warnIfNotSaved)
                {
                    System.Windows.Forms.MessageBox.Show(Globalization.GetText("Message.ProjectNotSaved"), "Message",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                return false;
            }
            // BeforeSave runs before serialization and AfterSave only after the server call
            // returns, so the hooks bracket exactly what was sent.
            project.BeforeSave();

            //Force garbage collector to prevent OutOfMemoryExceptionWhenSaving at MoDrawSerializer.SaveToData(,)
            GC.Collect();
            byte[] data = MoDrawSerializer.Instance.SaveToData(project);
            // The project's parameters are sent with the serialized bytes under the project's
            // name.
            MoClientProxy.Instance.SaveProject(project.Name, project.GetParameters().ToArray(), data);

            project.AfterSave();

            // Force garbage collector to prevent OutOfMemoryExceptionWhenSaving at MoDrawSerializer.SaveToData(,)
            GC.Collect();

            return true;
        }

        /// <summary>
        /// Sets the caption.
        /// </summary>
        /// <param name="title">The title.</param>
        public void SetCaption(string title)
        {
            // Before Show creates the form there is no title to set, so the call is ignored.
            if (FormMain == null) return;
            FormMain.SetTitle(GetCaption(title));
            UpdateStatusBar();
        }

        private string GetCaption(string title)
        {
            // The test build adds "Test" to the product word in the title, so test windows are
            // told apart.
            if (Testing) return "MoDrawTest " + Version + " - " + title;
            return "MoDraw " + Version + " - " + title;
        }

        /// <summary>
        /// Sets the default user.
        /// </summary>
        public void SetDefaultUser()
        {
            // Status bar refreshes after every user switch, so it shows the account in force.
            MoClientProxy.Instance.SetDefaultUser();
            UpdateStatusBar();
        }

        /// <summary>
        /// Sets the other user.
        /// </summary>
        /// <param name="user">The user.</param>
        public void SetOtherUser(string user)
        {
            MoClientProxy.Instance.SetCurrentUser(user);
            UpdateStatusBar();
        }

        public void ShowMoDrawNews()
        {
            if (Testing) return;

            // The registry keeps the last news version shown, defaulting to "0". News opens only
            // when it differs from LastNewsVersion and is then recorded, so each news version
            // opens once per machine setting.
            string lastNewsVersion = RegistryService.GetSetting("MoDraw", "Settings", "LastNewsVersion", "0");
            if (lastNewsVersion == LastNewsVersion) return;

            ShowMoDrawNewsDirect();
            RegistryService.SaveSetting("MoDraw", "Settings", "LastNewsVersion", LastNewsVersion);
        }

        public void ShowMoDrawNewsDirect()
        {
            // The path has the form /{domain}/{culture}/blog/{LastNewsVersion}/, with the domain
            // chosen by IsTortatia.
            string domain = MoClientAccess.IsTortatia() ? "internal" : "external";
            ShowProtectedDocumentation($"/{domain}/{Globalization.GetCulture()}/blog/{LastNewsVersion}/");
        }

        public void ShowProtectedDocumentation(string path)
        {
            // A ticket is fetched from the server for each call. Both it and the path are
            // URL-escaped, so the slashes in the path travel as data inside the query.
            var ticket = MoClientProxy.Instance.CreateDocTicket();
            ProcessHelper.OpenUrl(Config.AllConfigs.DocBaseUrl + "/api/doc/enter?ticket=" + Uri.EscapeDataString(ticket) + "&to="+ Uri.EscapeDataString(path));
        }

        /// <summary>
        /// Updates the status bar.
        /// </summary>
        public void UpdateStatusBar()
        {
            FormMain?.UpdateStatusStrip();
        }

        /// <summary>
        /// Zooms the fit all.
        /// </summary>
        public void ZoomFitAll()
        {
            // Does nothing before the main form exists.
            FormMain?.ZoomFit();
        }
        #endregion

        public void InitializeMoDesigner()
        {
            MoDesignerLibrary.Initialize();
        }

        #region MoClient Implementation
        private void Connect()
        {
            // The default title of the client's form is set before any login UI appears.
            Tortatia.MoClient.MoMoneyForm.DefaultTitle = "MoDraw " + Version;

            // Auto login is tried first; the loop then shows the login form only while no login
            // has succeeded.
            AutoLogin();
            ConnextNewLoop();
        }

        // Auto Login
        private void AutoLogin()
        {
            // Auto login needs the registry flag and a stored account whose login equals the saved
            // auto-login user; otherwise the login form takes over.
            if (!HasAutoLogin())
            {
                return;
            }
            IEnumerable<Account> accounts = Accounts.GetStoredAccounts();
            var defaultLogin = GetAutoLoginUser();
            var account = accounts.FirstOrDefault(x => x.Login == defaultLogin);
            if(account == null)
            {
                return;
            }
            ConnectWithMoNet(account.Login);
        }

        private void ConnectNew()
        {
            // Each action on the form ends in a connect attempt, registration or process exit.
            LoginForm form = new LoginForm();
            form.SetTitle(GetCaption("Login"));
            form.SetRegisterNewAction(RegisterNewUser);
            form.SetCustomLoginAction(ConnectWithMoDraw);
            form.SetExitAction(Exit);

            foreach (Account account in Accounts.GetStoredAccounts())
            {
                // Each stored account gets its own button, and its lambda captures that account's
                // login.
                form.AddLoginButton("Login with\n" + account.Login, () => ConnectWithMoNet(account.Login));
            }
            // When the dialog closes without setting Logged, ConnextNewLoop shows a new form.
            form.ShowDialog();
        }

        private void ConnectWithMoDraw()
        {
            MoClientProxy.Instance.Connect();
            // The proxy connects first, and its user and password are then passed on to the MoNet
            // login.
            MoNetHelper.Instance.LoginWithMoDraw(MoClientProxy.Instance.GetUser(), MoClientProxy.Instance.GetPassword());
            Logged = true;
        }

        public void ConnectWithMoNet(string monetLogin)
        {
            // The proxy connects only after MoNet initializes for the login; a failure resets
            // MoNet and leaves Logged false, so the form reappears.
            if (MoNetHelper.Instance.Initialize(monetLogin))
            {
                MoClientProxy.Instance.Connect();
                Logged = true;
            }
            else
            {
                MoNetHelper.Instance.Reset();
                Logged = false;
            }
        }

        private void ConnextNewLoop()
        {
            // Only a successful connection or the Exit action ends this loop.
            while (!Logged)
            {
                ConnectNew();
            }
        }

        private void Exit()
        {
            // Ends the process from the login form with exit code 0.
            Environment.Exit(0);
        }
        #endregion

        #region Error Handling
        private void ExitWithException(Exception ex)
        {
            
            // Logged with the exit flag set, so the report shows it came from a fatal error.
            LogException(ex, true);

            System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            if (System.Windows.Forms.MessageBox.Show(
                    "Do you want to try to save your project before quiting ?", "Error",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                // The usual save path runs, so read-only and other-account checks still apply.
                SaveProject();
                System.Windows.Forms.MessageBox.Show("Finish");
            }

            try
            {
                // Errors while closing the proxy are ignored, so they cannot hide the original
                // failure.
                MoClientProxy.Instance.Exit();
            }
            catch (Exception)
            {
            }
        }

        private void LogException(Exception ex)
        {
            LogException(ex, false);
        }

        /// <summary>
        /// Set by the connect methods and read by ConnextNewLoop to decide whether to show the
        /// login form again.
        /// </summary>
        protected bool Logged;

        private void LogException(Exception ex, bool withExit)
        {
            // Placeholders stand in for parts that may not exist yet, since errors can occur
            // before login or before any project is loaded.
            string connectedUser = MoClientProxy.Instance?.ConnectedUser?.User ?? "???";
            string currentUser = MoClientProxy.Instance?.CurrentUser?.User ?? "???";
            string project = Project?.Name ?? "???";

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("MoDrawModule::Main");
            builder.AppendLine();
            builder.AppendLine("MoDraw Version: " + Version);
            builder.AppendLine($"Testing: {Testing}");
            builder.AppendLine($"Exited: {withExit}");
            builder.AppendLine();
            builder.AppendLine("ConnectedUser: " + connectedUser);
            builder.AppendLine("CurrentUser: " + currentUser);
            builder.AppendLine("Project: " + project);
            builder.AppendLine();
            builder.AppendLine($"{ex}");
            // The report goes to both the event log and the server through LogToServer, which
            // never throws.
            LogToServer(builder.ToString());
        }
        #endregion

        #region MoDraw Implementation
        private void InitializeDataSet()
        {
        }

        private void InitializeDirectory()
        {
            try
            {
                // A MoDraw folder under the user's Personal (Documents) folder is created if
                // missing; any failure is ignored.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MoDraw");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
            }
        }

        private void InitializeLibrary()
        {
            // The shared product library is parsed from an XML resource embedded in the assembly.
            Tortatia.Products.Shared.Products.Library = Library.Load(new MemoryStream(MoDrawResources.Library_xml), true);
        }

        private void InitializeMoDraw()
        {
            // ShowColors is read from the registry and defaults to true.
            CanvasEnvironment.ShowColors = RegistryService.GetSetting("MoDraw", "Settings", "ShowColors", true);
            InitializeDataSet();
            MoSystemLibrary.Instance.Update();
            InitializeTranslations();
            InitializeDirectory();
            InitializeTools();
        }

        private void InitializeMoSystems()
        {
            MoSystemsService.Initialize();
        }

        private void InitializeTools()
        {
            // The list is cleared first, so running Initialize again does not register the tools
            // twice.
            Tools.Clear();
            Tools.Add(DefaultToolCommand.Instance);
            Tools.Add(PanToolCommand.Instance);
            Tools.Add(RoomCreateFromTemplateCommand.Instance);
        }

        private void InitializeTranslations()
        {
            Globalization.Load(MoDrawResources.MoDrawMessages);
            // The culture comes from the registry and defaults to "en".
            Globalization.SetCulture(RegistryService.GetSetting("MoDraw", "Parameters", "Culture", "en"));
        }

        private bool IsSameUser()
        {
            // True when the account being worked on is the logged-in one.
            return MoClientProxy.Instance.ConnectedUser.User == MoClientProxy.Instance.CurrentUser.User;
        }

        private (bool, bool, string) LockProject(string project, bool locking)
        {
            // The tuple reads (isReadOnly, canOpen, message). With locking off or LockIfNecessary
            // false, the project opens writable and no server lock is checked.
            if (!locking) return (false, true, null);
            if (!LockIfNecessary) return (false, true, null);

            ProjectLock projectLock = MoClientProxy.Instance.GetProjectLock(project);
            // An unlocked project opens writable with no message.
            if (!projectLock.IsLocked())
            {
                return (false, true, null);
            }

            // Placeholders map {0} owner, {1} project, {2} user holding the lock, {3} its last
            // date; the question and the stored message differ only in the final prompt.
            string question = string.Format("The project `{1}` of user `{0}` is currently used by `{2}` at {3}\n\nDo you want to open this project as read-only ?",
                    projectLock.User, projectLock.Project, projectLock.UserLock, projectLock.LastDate);
            string message = string.Format("The project `{1}` of user `{0}` is currently used by `{2}` at {3}.",
                projectLock.User, projectLock.Project, projectLock.UserLock, projectLock.LastDate);

            var result = System.Windows.Forms.MessageBox.Show(question, "Warning",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);

            // A locked project is always read-only; canOpen is true only when the user answers
            // Yes.
            return (true, result == System.Windows.Forms.DialogResult.Yes, message);
        }

        private void RegisterNewUser()
        {
            AskLoginForm form = new AskLoginForm();
            form.ShowDialog();
            string login = form.GetLogin();

            // An empty login means the dialog was left without one; nothing happens and the login
            // loop continues.
            if (string.IsNullOrEmpty(login))
            {
                return;
            }

            ConnectWithMoNet(login);
        }

        private void Show()
        {
            // The form is created before LoadDefault, because NewProject rebinds the canvas, zooms
            // and updates through FormMain.
            FormMain = new MoDrawForm();
            LoadDefault();
            // Blocks until the main form closes, which ends Main.
            FormMain.ShowDialog();
        }

        private bool ValidateSameUser()
        {
            // No prompt is needed when the user being worked on is the logged-in one.
            if (IsSameUser())
            {
                return true;
            }

            var result = System.Windows.Forms.MessageBox.Show(string.Format(
                Globalization.GetText("Message.AreYouSureYouWantToSaveThisProjectOnThisAccount"), GetCurrentUser()),
                "Warning", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);

            return result == System.Windows.Forms.DialogResult.Yes;
        }

        private string GetAutoLoginUser()
        {
            // Empty when no auto-login user is saved, which then matches no stored account.
            return RegistryService.GetSetting("MoDraw", "Login", "AutoLoginUser", "");
        }

        private bool HasAutoLogin()
        {
            // Auto login is off unless the registry says otherwise.
            return RegistryService.GetSetting("MoDraw", "Login", "AutoLogin", false);
        }

        public bool HasShowSplashScreen()
        {
            // The splash screen is on unless the registry turns it off.
            return RegistryService.GetSetting("MoDraw", "Login", "SplashScreen", true);
        }

        /// <summary>
        /// One window per project: an existing one is restored, switched to the page and activated.
        /// For users where IsTortatia returns true, windows are modeless. Others get a modal window
        /// owned by the main form.
        /// </summary>
        public void ShowMoMoney(PageEnum page)
        {
            // Already exist form
            var existForm = ProjectWindows.Find(Project) as ProjectForm;
            if (existForm != null)
            {
                // A minimized window is restored first, so activating it actually brings it into
                // view.
                if (existForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    existForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                existForm.ShowPage(page);
                existForm.Activate();
                return;
            }

            // Otherwise launch new form

            var form = new ProjectForm();
            form.Initialize(Project, page);

            ProjectWindows.Add(form);
            // Removal on close lets the next call create a fresh window rather than find a closed
            // one.
            form.FormClosed += (sender, args) => ProjectWindows.Remove(form);

            if (MoClientAccess.IsTortatia())
            {
                form.Show();
            }
            else
            {
                // The as-cast gives a null owner when FormMain is not a window.
                System.Windows.Forms.IWin32Window parent = FormMain as System.Windows.Forms.IWin32Window;
                form.ShowDialog(parent);
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the export helpers for the drawing; the printer is created only on first use.
    /// </summary>
    public class MoDrawOutput
    {
        private OutputPrinter printer;

        public OutputPrinter Printer
        {
            // The printer is created on the first read and the same instance is returned after
            // that.
            get { return this.printer ?? (this.printer = new OutputPrinter()); }
        }
        public ExportDXF ExportDXF = new ExportDXF();
        public ExportJPEG ExportJPEG = new ExportJPEG();
        public PageCollection Pages = new PageCollection();
        public MoDrawOutput() : base()
        {
        }

    }
}
