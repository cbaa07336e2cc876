/*
 * The main drawing window. It holds a view with several canvases, a collapsible systems editor
 * panel, a menu, a toolbar and a status strip, and passes calls from outside on to those parts. On
 * load it registers itself as MoDrawMain.Instance.FormMain, builds the menu, toolbar and status
 * strip, runs the default tool and redraws. UpdateForm registers it again and refreshes command
 * states and the context menu. The message window is created only once the form is visible, and
 * every message call allows for it being absent. Closing asks whether to save and, unless
 * cancelled or the save fails, runs the platform exit hook, resets the client and ends the
 * process.
 */
using System;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Menus;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public partial class MoDrawForm : Form, IMoDrawForm
    {
        /// <summary>
        /// Stays null until CreateMessageForm runs while the form is visible, so every use goes
        /// through a null check.
        /// </summary>
        MessageManagerForm MessageForm = null;
        readonly MoDrawMenuCommand MoDrawMenuCommand = new MoDrawMenuCommand();
        readonly MoDrawToolBarCommand MoDrawToolBarCommand = new MoDrawToolBarCommand();

        /// <summary>
        /// The editor panel starts collapsed. HideMessages does nothing here because MessageForm is
        /// still null.
        /// </summary>
        public MoDrawForm()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
            HideEditor();
            HideMessages();
        }

        public void ElevationInitializeSystems()
        {
            moDrawView.ElevationViewModel.InitializeSystems();
        }

        public void ElevationViewDelete()
        {
            moDrawView.ElevationViewModel.Delete();
        }

        /// <summary>
        /// Resets the client proxy to the default user and an empty project before telling it to
        /// exit. Both exit paths of the closing handler call this.
        /// </summary>
        public void ExitMoDraw()
        {
            MoClientProxy.Instance.SetDefaultUser();
            MoClientProxy.Instance.OpenProject("");
            MoClientProxy.Instance.Exit();
        }

        public SystemRef GetElevationSystemRef()
        {
            return moDrawView.ElevationViewModel.GetSystemRef();
        }

        /// <summary>
        /// Null-conditional access makes this return null when the view or its elevation model is
        /// missing, where GetElevationSystemRef would throw.
        /// </summary>
        public ElevationSystemRefGroup GetElevationSystemRefGroup()
        {
            return moDrawView?.ElevationViewModel?.ElevationSystemRefGroup;
        }

        public System.Drawing.Icon GetIcon()
        {
            return Icon;
        }

        public MoDrawViewEnum GetView()
        {
            return moDrawView.GetView();
        }

        public void SetView(MoDrawViewEnum view)
        {
            moDrawView.SetView(view);
        }

        /// <summary>
        /// Collapsing Panel2 gives the whole split container to the drawing view; ShowEditor
        /// reverses this.
        /// </summary>
        public void HideEditor()
        {
            hsplitContainer.Panel2Collapsed = true;
        }

        public void HideMessages()
        {
            MessageForm?.Hide();
        }

        public void Initialize(Project project)
        {
            uiSystems.Initialize(project);
        }

        public void Initialize()
        {
            moDrawView.ElevationViewModel.Initialize();
        }

        /// <summary>
        /// Builds a new context menu on every call from the current selection. A SystemRef fills in
        /// its own commands. Any other selection gets the generic object commands, with rotation
        /// left out when the selection is a Room. The menu is attached only if a canvas is current.
        /// </summary>
        public void InitializeContextMenu()
        {
            var menu = new ContextMenuStrip();
            var cmd = new MenuCommand();
            var sys = (MoDrawMain.Instance.GetSelectedObject() as SystemRef);
            if (sys != null)
            {
                sys.InitializeContextMenu(cmd);
            }
            else
            {
                cmd.Append(new ObjectDeleteCommand());
                cmd.Append(new BarBreakCommand());
                cmd.Append(new ObjectDuplicateCommand());
                cmd.Append(new ObjectMoveToRoomCommand());
                cmd.Append(new BarBreakCommand());
                cmd.Append(new ObjectLockUnlockCommand());
                if (!(MoDrawMain.Instance.GetSelectedObject() is Room))
                {
                    cmd.Append(new BarBreakCommand());
                    cmd.Append(new ObjectRotationCommand());
                }
                cmd.Append(new BarBreakCommand());
                cmd.Append(new ObjectPropertiesCommand());
            }

            cmd.InitializeMenu(menu.Items);
            cmd.UpdateUI();

            CanvasEnvironment.Canvas?.SetContextMenuStrip(menu);
        }

        public void InitializeUIRooms()
        {
            MoDrawStatusStrip.InitializeUIRooms();
        }

        public void SelectElevationView()
        {
            moDrawView.MoDrawTabControl.SelectedTab = moDrawView.tbpElevation;
        }

        /// <summary>
        /// Points all four 2D canvas viewers at the room and notifies the 3D view if it exists. It
        /// then rebuilds the status strip's room list so its selection follows.
        /// </summary>
        public void SetRoom(Room room)
        {
            moDrawView.CanvasRoom.Viewer.MainObject = room;
            moDrawView.CanvasGeneral.Viewer.MainObject = room;
            moDrawView.CanvasRails.Viewer.MainObject = room;
            moDrawView.CanvasPlywood.Viewer.MainObject = room;

            moDrawView.MoDraw3DView?.RoomChanged();

            InitializeUIRooms();
        }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void ShowEditor()
        {
            hsplitContainer.Panel2Collapsed = false;
        }

        /// <summary>
        /// Returns false while the message window has not been created.
        /// </summary>
        public bool GetMessagesVisibility()
        {
            return MessageForm?.Visible ?? false;
        }

        public void SetMessagesVisibility(bool visible)
        {
            if (visible)
            {
                MessageForm?.Show();
            }
            else
            {
                MessageForm?.Hide();
            }
        }

        /// <summary>
        /// Registers the form as FormMain again, refreshes the menu, toolbar and status-strip
        /// command states, then rebuilds the context menu for the current selection.
        /// </summary>
        public void UpdateForm()
        {
            MoDrawMain.Instance.FormMain = this;
            MoDrawMenuCommand.UpdateUI();
            MoDrawToolBarCommand.UpdateUI();
            MoDrawStatusStrip.UpdateUI();

            InitializeContextMenu();
        }

        /// <summary>
        /// Creates the message window on first use, if the form is visible. It then passes the
        /// current messages to the window and refreshes the validate command.
        /// </summary>
        public void UpdateMessages()
        {
            CreateMessageForm();
            MessageForm?.UpdateMessages();
            FileValidateCommand.Instance.UpdateUI();
        }

        /// <summary>
        /// Returns without creating anything while the form is hidden. An early UpdateMessages call
        /// therefore leaves MessageForm null, and a later call creates it. An existing window is
        /// kept.
        /// </summary>
        private void CreateMessageForm()
        {
            if (!Visible)
            {
                return;
            }

            if (MessageForm != null)
            {
                return;
            }
            MessageForm = new MessageManagerForm();
            MessageForm.Hide();
        }

        public void UpdateStatusStrip()
        {
            MoDrawStatusStrip.UpdateStatusStrip();
        }

        /// <summary>
        /// Each viewer renders off screen before zooming to fit. The elevation viewer is skipped
        /// when absent; the other canvases are used without checks.
        /// </summary>
        public void ZoomFit()
        {
            moDrawView.CanvasRoom.Viewer.DrawOffScreen();
            moDrawView.CanvasRoom.Viewer.ZoomFit();

            moDrawView.CanvasGeneral.Viewer.DrawOffScreen();
            moDrawView.CanvasGeneral.Viewer.ZoomFit();

            moDrawView.ElevationViewModel?.Viewer?.DrawOffScreen();
            moDrawView.ElevationViewModel?.Viewer?.ZoomFit();

            moDrawView.CanvasRails.Viewer.DrawOffScreen();
            moDrawView.CanvasRails.Viewer.ZoomFit();

            moDrawView.CanvasPlywood.Viewer.DrawOffScreen();
            moDrawView.CanvasPlywood.Viewer.ZoomFit();

            moDrawView.FrontView.CanvasFront.Viewer.DrawOffScreen();
            moDrawView.FrontView.CanvasFront.Viewer.ZoomFit();
        }

        protected override void OnLoad(EventArgs e)
        {
            Activate();

            MoDrawMain.Instance.FormMain = this;
            InitializeMenu();
            InitializeStatusStrip();

            MoDrawMain.Instance.Redraw();

            MoDrawMain.Instance.ShowMoDrawNews();
        }

        private void InitializeMenu()
        {
            MoDrawMenuCommand.InitializeMenu(MoDrawMenuStrip.Items);
            ToolBarUtility.Initialize(MoDrawToolStrip, MoDrawToolBarCommand);

            DefaultToolCommand.Instance.Run();
        }

        private void InitializeStatusStrip()
        {
            MoDrawStatusStrip.Initialize();
        }

        /// <summary>
        /// Yes saves first and exits only if the save succeeds; otherwise closing is cancelled. No
        /// exits without saving, and Cancel keeps the form open. Each exit ends the process with
        /// Environment.Exit(0) inside this handler.
        /// </summary>
        private void MoDrawFormFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                switch (MessageBox.Show(Globalization.GetText("Message.DoYouWantToSaveYourModifications"), "MoDraw", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                {
                    case DialogResult.Yes:
                        if (MenuCommand.Create(new FileSaveCommand()).Run())
                        {
                            Foundation.Platform.Factory.OnExit(sender, e);
                            ExitMoDraw();
                            System.Environment.Exit(0);
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.No:
                        Foundation.Platform.Factory.OnExit(sender, e);
                        ExitMoDraw();
                        System.Environment.Exit(0);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        public Foundation.Platform.ICanvas3D GetCanvas3D()
        {
            return moDrawView?.MoDraw3DView?.Canvas3D;
        }
    }
}
