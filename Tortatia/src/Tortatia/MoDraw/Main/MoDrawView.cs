/*
 * A WinForms control that holds a tab control whose pages each show one drawing view of the
 * project's current room. On each tab switch it points the shared CanvasEnvironment.Canvas, and
 * for 2D plans RoomView.Current, at the chosen page's view, then asks the main form to refresh.
 * The designer code builds seven pages. The Load handler adds the iso and 3D pages, fills the
 * ViewPages map from view enum to page, and gives each canvas a viewer. The elevation page hosts a
 * WPF control in an ElementHost, but only when the UI service returns one.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using UserControl = System.Windows.Forms.UserControl;

namespace Tortatia.MoDraw.Main
{
    public class MoDrawView : UserControl
    {

        /// <summary>
        /// Created only in Add3DPage, during Load; MoDrawTabSelectIndex calls LeaveGraphics on it
        /// for every tab change.
        /// </summary>
        public MoDraw3DView MoDraw3DView;
        public TabPage isoPage;
        public TabPage tbp3DView;
        public IsoView isoView;
        public IElevationViewModel ElevationViewModel { get; } = new ElevationViewModel();
        /// <summary>
        /// Filled once by InitializeViewTab; Dictionary.Add throws on a duplicate key, so that
        /// method must not run twice. SetView looks a page up by key, and GetView(TabPage) scans
        /// the values for the key.
        /// </summary>
        public Dictionary<MoDrawViewEnum, TabPage> ViewPages = new Dictionary<MoDrawViewEnum, TabPage>();
        /// <summary>
        /// Page that was selected before the current change, used to report the previous view to
        /// the undo action.
        /// </summary>
        private TabPage MoveTabLast;
        /// <summary>
        /// False only while SetView switches pages, so a programmatic switch neither records an
        /// undo step nor moves MoveTabLast.
        /// </summary>
        private bool MoveTabTracking = true;

        public MoDrawView()
        {
            InitializeComponent();

            GlobalizationUI.Translate(this);
            // The elevation view is WPF, so it is resolved from its view model and hosted in an
            // ElementHost. Without the UI service (WPF does not load under Mono) there is no
            // view and the page stays empty.
            var ElevationViewControll = UIService.GetWpfControl(ElevationViewModel);
            if (ElevationViewControll != null)
                HostElevationView(ElevationViewControll);
        }

        // Kept apart so that the WPF assemblies load only where there is a WPF view.
        private void HostElevationView(object ElevationViewControll)
        {
            UIElement ElevationView = ElevationViewControll as UIElement;
            ElevationViewHost.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = ElevationView });
        }


        //Envoyé lors d’un changement de vue
        public void MoDrawTabSelectIndex(TabPage TabPage)
        {
            // Cleared on every switch; only SelectViewRoom turns it back on, so walls are editable
            // only in the Room view.
            Wall.Editing = false;

            // Left on every switch and re-entered by SelectView3D, so 3D graphics run only while
            // the 3D page is shown.
            MoDraw3DView.LeaveGraphics();

            // Unknown, or any view without a case, runs none of the selectors; the form update
            // below still happens.
            switch (MoDrawMain.Instance.GetView())
            {
                case MoDrawViewEnum.Room:
                    SelectViewRoom();
                    break;
                case MoDrawViewEnum.Layout:
                    SelectViewLayout();
                    break;
                case MoDrawViewEnum.Elevation:
                    SelectViewElevation();
                    break;
                case MoDrawViewEnum.TitleBlock:
                    SelectViewTitleBlock();
                    break;
                case MoDrawViewEnum.Rails:
                    SelectViewRails();
                    break;
                case MoDrawViewEnum.Front:
                    SelectViewFront();
                    break;
                case MoDrawViewEnum.Plywood:
                    SelectViewPlywood();
                    break;
                case MoDrawViewEnum.IsoView:
                    SelectViewIso();
                    break;
                case MoDrawViewEnum.View3D:
                    SelectView3D();
                    break;
            }
            if (MoDrawMain.Instance.FormMain != null)
            {
                MoDrawMain.Instance.FormMain.UpdateForm();
            }

        }

        #region Init

        /// <summary>
        /// The 3D control is not docked, so the Resize handler copies the page size onto it.
        /// </summary>
        private void Add3DPage()
        {
            tbp3DView = new TabPage(Globalization.GetText("MoDrawForm.Notebook.3DView"));
            tbp3DView.Resize += tbp3DView_Resize;
            MoDraw3DView = new MoDraw3DView();
            tbp3DView.Controls.Add(MoDraw3DView);
            MoDrawTabControl.TabPages.Add(tbp3DView);
        }

        private void AddIsoViewPage()
        {
            isoView = new IsoView()
            {
                Dock = DockStyle.Fill,
            };
            isoPage = new TabPage(Globalization.GetText("Iso View"))
            {
              
            };
            
            isoPage.Controls.Add(isoView);
            
            MoDrawTabControl.TabPages.Add(isoPage);
        }

        /// <summary>
        /// Shared handler for the UpdateFormEvent of the four Canvas2D pages; does nothing while
        /// there is no main form.
        /// </summary>
        private void genericUpdateFormEvent()
        {
            if (MoDrawMain.Instance.FormMain == null)
            {
                return;
            }

            MoDrawMain.Instance.FormMain.UpdateForm();
        }

        /// <summary>
        /// The previous view must be read before MoDrawTabSelectIndex runs, since
        /// GetPreviousViewAndUpdate overwrites MoveTabLast. The undo action then gets that view and
        /// an empty callback.
        /// </summary>
        private void MoDrawTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            MoSystemLibrary.Instance.Update();
            var preView = GetPreviousViewAndUpdate();

            MoDrawTabSelectIndex(MoDrawTabControl.SelectedTab);

            if (MoveTabTracking)
            {
                ViewChangeUndoAction.Do(preView, () => { });
            }
        }

        /// <summary>
        /// Example: Layout is selected, then Elevation. MoveTabLast holds Layout, so Layout is
        /// returned and MoveTabLast becomes Elevation. On the very first change MoveTabLast is
        /// seeded with the page now selected, so that page's own view is returned. While tracking
        /// is off, MoveTabLast keeps its page, so the next tracked change reports the page from
        /// before SetView.
        /// </summary>
        private MoDrawViewEnum GetPreviousViewAndUpdate()
        {
            if (MoveTabLast == null)
                MoveTabLast = MoDrawTabControl.SelectedTab;
            var preView = GetView(MoveTabLast);

            if (MoveTabTracking)
                MoveTabLast = MoDrawTabControl.SelectedTab;
            return preView;
        }

        private void MoDrawViewLoad(object sender, EventArgs e)
        {
            // The iso and 3D pages must exist before InitializeViewTab stores them. Selecting
            // tbpGeneral raises SelectedIndexChanged when the selection changes, and that handler
            // needs MoDraw3DView and the map.
            AddIsoViewPage();
            Add3DPage();
            InitializeViewTab();
            MoDrawTabControl.SelectedTab = tbpGeneral;

            // The room, layout, rails and plywood canvases each get a viewer bound to the
            // project's current room. The front canvas starts with a null system, and
            // InitFrontSystem fills it.
            CanvasRoom.SetViewer(new RoomViewer(MoDrawMain.Instance.Project.CurrentRoom));
            CanvasRoom.Viewer.SetTool(new RoomEditorTool2D());

            CanvasGeneral.SetViewer(new GeneralViewer(MoDrawMain.Instance.Project.CurrentRoom));

            ElevationViewModel.InitializeSystems();

            viewTitleBlock.Initialize();

            CanvasRails.SetViewer(new RailViewer(MoDrawMain.Instance.Project.CurrentRoom));

            CanvasPlywood.SetViewer(new PlywoodViewer(MoDrawMain.Instance.Project.CurrentRoom));


            FrontView.CanvasFront.SetViewer(new FrontViewer(null));
            FrontView.InitFrontSystem();
        }


        #endregion

        #region view getter/setter
        public MoDrawViewEnum GetView()
        {
            return GetView(MoDrawTabControl.SelectedTab);
        }

        /// <summary>
        /// A view with no page leaves the selection unchanged. Assigning SelectedTab raises
        /// SelectedIndexChanged at once, so the flag is off only for that handler run.
        /// </summary>
        public void SetView(MoDrawViewEnum view)
        {
            if (ViewPages.TryGetValue(view, out TabPage tabPage))
            {
                MoveTabTracking = false;

                MoDrawTabControl.SelectedTab = tabPage;

                MoveTabTracking = true;
            }
        }

        /// <summary>
        /// Returns Unknown for null or for a page not in the map, which covers every page before
        /// InitializeViewTab has run.
        /// </summary>
        private MoDrawViewEnum GetView(TabPage tabPage)
        {
            foreach (var pair in ViewPages.Keys)
                if (ViewPages[pair] == tabPage)
                    return pair;
            return MoDrawViewEnum.Unknown;
        }

        private void InitializeViewTab()
        {
            ViewPages.Add(MoDrawViewEnum.Room, tbpRoom);
            ViewPages.Add(MoDrawViewEnum.Layout, tbpGeneral);
            ViewPages.Add(MoDrawViewEnum.Elevation, tbpElevation);
            ViewPages.Add(MoDrawViewEnum.TitleBlock, tbpCartouche);
            ViewPages.Add(MoDrawViewEnum.Rails, tbpRails);
            ViewPages.Add(MoDrawViewEnum.Front, tbpFrontView);
            ViewPages.Add(MoDrawViewEnum.Plywood, tbpPlywood);
            ViewPages.Add(MoDrawViewEnum.IsoView, isoPage);
            ViewPages.Add(MoDrawViewEnum.View3D, tbp3DView);
        }
        #endregion




        private void SelectView3D()
        {
            MoDraw3DView.UpdateUI();
            MoDraw3DView.EnterGraphics();
        }

        private void SelectViewElevation()
        {
            var systemRef = MoDrawMain.Instance.GetSelectedSystem();

            // Systems are rebuilt on every visit, then the system selected in the main window is
            // shown. The null-conditional leaves the shared canvas null when there is no WPF
            // viewer.
            ElevationViewModel.InitializeSystems();
            ElevationViewModel.SelectElevationSystem(systemRef);
            CanvasEnvironment.Canvas = ElevationViewModel?.Viewer?.Canvas;

            MoDrawMain.Instance.Redraw();
        }

        private void SelectViewFront()
        {
            var systemRef = MoDrawMain.Instance.GetSelectedSystem();

            // Same order as the elevation view: rebuild the systems, select the main window's
            // system, then point the shared canvas and redraw.
            FrontView.InitFrontSystem();
            FrontView.SelectSystem(systemRef);
            CanvasEnvironment.Canvas = FrontView.CanvasFront;
            MoDrawMain.Instance.Redraw();


        }

        private void SelectViewIso()
        {
            // Only initializes the iso control; CanvasEnvironment.Canvas keeps whatever the
            // previous view set.
            isoView.Initialize();
        }

        private void SelectViewLayout()
        {
            Tortatia.Products.Shared.RoomView.Current = Tortatia.Products.Shared.RoomView.View.Layout;
            CanvasEnvironment.Canvas = CanvasGeneral;



        }

        private void SelectViewPlywood()
        {
            Tortatia.Products.Shared.RoomView.Current = Tortatia.Products.Shared.RoomView.View.Plywood;
            CanvasEnvironment.Canvas = CanvasPlywood;
        }

        private void SelectViewRails()
        {
            Tortatia.Products.Shared.RoomView.Current = Tortatia.Products.Shared.RoomView.View.Rails;
            CanvasEnvironment.Canvas = CanvasRails;
        }

        private void SelectViewRoom()
        {
            Wall.Editing = true;
            Tortatia.Products.Shared.RoomView.Current = Tortatia.Products.Shared.RoomView.View.Room;
            CanvasEnvironment.Canvas = CanvasRoom;
        }

        private void SelectViewTitleBlock()
        {
            CanvasEnvironment.Canvas = viewTitleBlock.canvas;
            // Redraws right away, since nothing else on this path triggers a redraw for the title
            // block canvas.
            CanvasEnvironment.Redraw(false);
        }

        private void tbp3DView_Resize(object sender, EventArgs e)
        {
            // Manual sizing that stands in for docking the 3D control.
            MoDraw3DView.Size = tbp3DView.Size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose skips it and disposes only through the
        /// base class.
        /// </summary>
        private IContainer components = null;

        internal Canvas2D CanvasPlywood;
        internal TabPage tbpPlywood;
        internal FrontView FrontView;
        internal TabPage tbpFrontView;
        internal Canvas2D CanvasRails;
        internal TabPage tbpRails;
        internal TitleBlockView viewTitleBlock;
        internal TabPage tbpCartouche;
        /// <summary>
        /// Empty panel that receives the ElementHost for the WPF elevation view.
        /// </summary>
        internal Panel ElevationViewHost;
        internal TabPage tbpElevation;
        internal Canvas2D CanvasGeneral;
        internal TabPage tbpGeneral;
        internal Canvas2D CanvasRoom;
        internal TabPage tbpRoom;
        internal TabControl MoDrawTabControl;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            MoDrawTabControl = new TabControl();
            tbpRoom = new TabPage();
            CanvasRoom = new Foundation.Canvas.Canvas2D();
            tbpGeneral = new TabPage();
            CanvasGeneral = new Foundation.Canvas.Canvas2D();
            tbpElevation = new TabPage();
            ElevationViewHost = new Panel();
            tbpCartouche = new TabPage();
            viewTitleBlock = new TitleBlockView();
            tbpRails = new TabPage();
            CanvasRails = new Foundation.Canvas.Canvas2D();
            tbpFrontView = new TabPage();
            this.FrontView = new Tortatia.MoDraw.Main.FrontView();
            tbpPlywood = new TabPage();
            CanvasPlywood = new Foundation.Canvas.Canvas2D();
            MoDrawTabControl.SuspendLayout();
            tbpRoom.SuspendLayout();
            tbpGeneral.SuspendLayout();
            tbpElevation.SuspendLayout();
            tbpCartouche.SuspendLayout();
            tbpRails.SuspendLayout();
            tbpFrontView.SuspendLayout();
            tbpPlywood.SuspendLayout();
            SuspendLayout();
            // 
            // MoDrawTabControl
            // 
            MoDrawTabControl.Controls.Add(tbpRoom);
            MoDrawTabControl.Controls.Add(tbpGeneral);
            MoDrawTabControl.Controls.Add(tbpElevation);
            MoDrawTabControl.Controls.Add(tbpCartouche);
            MoDrawTabControl.Controls.Add(tbpRails);
            MoDrawTabControl.Controls.Add(tbpFrontView);
            MoDrawTabControl.Controls.Add(tbpPlywood);
            MoDrawTabControl.Dock = DockStyle.Fill;
            MoDrawTabControl.ItemSize = new System.Drawing.Size(42, 18);
            MoDrawTabControl.Location = new System.Drawing.Point(0, 0);
            MoDrawTabControl.Name = "MoDrawTabControl";
            MoDrawTabControl.SelectedIndex = 0;
            MoDrawTabControl.Size = new System.Drawing.Size(540, 308);
            MoDrawTabControl.TabIndex = 11;
            MoDrawTabControl.SelectedIndexChanged += MoDrawTabControl_SelectedIndexChanged;
            // 
            // tbpRoom
            // 
            tbpRoom.Controls.Add(CanvasRoom);
            tbpRoom.Location = new System.Drawing.Point(4, 22);
            tbpRoom.Name = "tbpRoom";
            tbpRoom.Size = new System.Drawing.Size(532, 282);
            tbpRoom.TabIndex = 0;
            tbpRoom.Text = "Room";
            tbpRoom.UseVisualStyleBackColor = true;
            // 
            // CanvasRoom
            // 
            CanvasRoom.Dock = DockStyle.Fill;
            CanvasRoom.Location = new System.Drawing.Point(0, 0);
            CanvasRoom.Name = "CanvasRoom";
            CanvasRoom.Size = new System.Drawing.Size(532, 282);
            CanvasRoom.TabIndex = 1;
            CanvasRoom.ViewColor = System.Drawing.Color.FromArgb(237, 237, 214);
            CanvasRoom.UpdateFormEvent += genericUpdateFormEvent;
            // 
            // tbpGeneral
            // 
            tbpGeneral.Controls.Add(CanvasGeneral);
            tbpGeneral.Location = new System.Drawing.Point(4, 22);
            tbpGeneral.Name = "tbpGeneral";
            tbpGeneral.Size = new System.Drawing.Size(532, 282);
            tbpGeneral.TabIndex = 1;
            tbpGeneral.Text = "General";
            tbpGeneral.UseVisualStyleBackColor = true;
            // 
            // CanvasGeneral
            // 
            CanvasGeneral.Dock = DockStyle.Fill;
            CanvasGeneral.Location = new System.Drawing.Point(0, 0);
            CanvasGeneral.Name = "CanvasGeneral";
            CanvasGeneral.Size = new System.Drawing.Size(532, 282);
            CanvasGeneral.TabIndex = 1;
            CanvasGeneral.ViewColor = System.Drawing.Color.FromArgb(237, 237, 214);
            CanvasGeneral.UpdateFormEvent += genericUpdateFormEvent;
            // 
            // tbpElevation
            // 
            tbpElevation.Controls.Add(ElevationViewHost);
            tbpElevation.Location = new System.Drawing.Point(4, 22);
            tbpElevation.Name = "tbpElevation";
            tbpElevation.Size = new System.Drawing.Size(532, 282);
            tbpElevation.TabIndex = 2;
            tbpElevation.Text = "Elevation";
            tbpElevation.UseVisualStyleBackColor = true;
            // 
            // ElevationViewHost
            // 
            ElevationViewHost.Dock = DockStyle.Fill;
            ElevationViewHost.Location = new System.Drawing.Point(0, 0);
            ElevationViewHost.Name = "ElevationView";
            ElevationViewHost.Size = new System.Drawing.Size(532, 282);
            ElevationViewHost.TabIndex = 0;
            // 
            // tbpCartouche
            // 
            tbpCartouche.Controls.Add(viewTitleBlock);
            tbpCartouche.Location = new System.Drawing.Point(4, 22);
            tbpCartouche.Name = "tbpCartouche";
            tbpCartouche.Size = new System.Drawing.Size(532, 282);
            tbpCartouche.TabIndex = 3;
            tbpCartouche.Text = "Title Block";
            tbpCartouche.UseVisualStyleBackColor = true;
            // 
            // viewTitleBlock
            // 
            viewTitleBlock.Dock = DockStyle.Fill;
            viewTitleBlock.Location = new System.Drawing.Point(0, 0);
            viewTitleBlock.Name = "viewTitleBlock";
            viewTitleBlock.Size = new System.Drawing.Size(532, 282);
            viewTitleBlock.TabIndex = 2;
            // 
            // tbpRails
            // 
            tbpRails.Controls.Add(CanvasRails);
            tbpRails.Location = new System.Drawing.Point(4, 22);
            tbpRails.Name = "tbpRails";
            tbpRails.Size = new System.Drawing.Size(532, 282);
            tbpRails.TabIndex = 5;
            tbpRails.Text = "Rails";
            tbpRails.UseVisualStyleBackColor = true;
            // 
            // CanvasRails
            // 
            CanvasRails.Dock = DockStyle.Fill;
            CanvasRails.Location = new System.Drawing.Point(0, 0);
            CanvasRails.Name = "CanvasRails";
            CanvasRails.Size = new System.Drawing.Size(532, 282);
            CanvasRails.TabIndex = 1;
            CanvasRails.ViewColor = System.Drawing.Color.FromArgb(237, 237, 214);
            CanvasRails.UpdateFormEvent += genericUpdateFormEvent;
            // 
            // tbpFrontView
            // 
            tbpFrontView.Controls.Add(this.FrontView);
            tbpFrontView.Location = new System.Drawing.Point(4, 22);
            tbpFrontView.Name = "tbpFrontView";
            tbpFrontView.Size = new System.Drawing.Size(532, 282);
            tbpFrontView.TabIndex = 7;
            tbpFrontView.Text = "Front View";
            tbpFrontView.UseVisualStyleBackColor = true;
            // 
            // FrontView
            // 
            this.FrontView.Dock = DockStyle.Fill;
            this.FrontView.Location = new System.Drawing.Point(0, 0);
            this.FrontView.Name = "FrontView";
            this.FrontView.Size = new System.Drawing.Size(532, 282);
            this.FrontView.TabIndex = 0;
            // 
            // tbpPlywood
            // 
            tbpPlywood.Controls.Add(CanvasPlywood);
            tbpPlywood.Location = new System.Drawing.Point(4, 22);
            tbpPlywood.Name = "tbpPlywood";
            tbpPlywood.Size = new System.Drawing.Size(532, 282);
            tbpPlywood.TabIndex = 6;
            tbpPlywood.Text = "Plywood";
            tbpPlywood.UseVisualStyleBackColor = true;
            // 
            // CanvasPlywood
            // 
            CanvasPlywood.Dock = DockStyle.Fill;
            CanvasPlywood.Location = new System.Drawing.Point(0, 0);
            CanvasPlywood.Name = "CanvasPlywood";
            CanvasPlywood.Size = new System.Drawing.Size(532, 282);
            CanvasPlywood.TabIndex = 2;
            CanvasPlywood.ViewColor = System.Drawing.Color.FromArgb(237, 237, 214);
            CanvasPlywood.UpdateFormEvent += genericUpdateFormEvent;
            
            // 
            // MoDrawView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(MoDrawTabControl);
            Name = "MoDrawView";
            Size = new System.Drawing.Size(540, 308);
            Load += MoDrawViewLoad;
            MoDrawTabControl.ResumeLayout(false);
            tbpRoom.ResumeLayout(false);
            tbpGeneral.ResumeLayout(false);
            tbpElevation.ResumeLayout(false);
            tbpCartouche.ResumeLayout(false);
            tbpRails.ResumeLayout(false);
            tbpFrontView.ResumeLayout(false);
            tbpPlywood.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
