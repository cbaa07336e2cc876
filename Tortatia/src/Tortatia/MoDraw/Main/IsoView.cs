/*
 * A user control that lists each main system of the current project in a tree, with that system's
 * elevation contexts as child nodes, and draws the selected context's ISO elevation on a canvas
 * beside a shelf toolbar. On Load, Initialize builds the tree and reselects the previous context.
 * Any change of selection raises AfterSelect, which runs UpdateDrawing and then fits the view. The
 * toolbar handlers change the group shelf of the selected context's section and then redraw. The
 * only state they share is the tree's selected node: every GetCurrent helper derives its result
 * from that node's Tag.
 */
namespace Tortatia.MoDraw.Main
{
	using System;
	using System.Windows.Forms;

	using Tortatia.Config;
	using Tortatia.Products;
	using Tortatia.Products.Shared;

	using Foundation;
	using Foundation.Canvas;

	using Utils;

	public class IsoView : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolStripButton differentFacesToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton shelfDownToolStripButton;
		private System.Windows.Forms.ToolStripButton shelfUpToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripButton deleteShelfToolStripButton;
		private System.Windows.Forms.ToolStripButton modifyShelfToolStripButton;
		private System.Windows.Forms.ToolStripButton addShelfToolStripButton;
		private System.Windows.Forms.TreeView contextsTreeView;
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// Holds the drawing that CreateElevation returns; UpdateDrawing replaces it on every
		/// redraw.
		/// </summary>
		private DrawingNET.Canvas mainCanvas;

		public IsoView()
		{
			InitializeComponent();

			// Runs after InitializeComponent, so the child controls already exist when the control
			// is translated.
			GlobalizationUI.Translate(this);

			// The selection tool is handed this control rather than the canvas.
			this.mainCanvas.Tools.Add(new SelectionTool(this));
			this.mainCanvas.SetBackColor(CanvasEnvironment.BackGroundColor);
		}

		/// <summary>
		/// Rebuilds the tree of systems and their elevation contexts. The current context is read
		/// before Clear, which drops the selected node, and is matched again with Equals. Systems
		/// whose core is not a GenericSystem get no child nodes.
		/// </summary>
		public void Initialize()
		{
			TreeNode select = null;

			ElevationContext current = GetCurrentContext();
			this.contextsTreeView.Nodes.Clear();

			foreach(SystemRef item in MoDrawMain.Instance.Project.GetMainSystems())
			{
				TreeNode systemNode = this.contextsTreeView.Nodes.Add(item.GetName());
				// Indexes 0 and 1 refer to the two images registered on imageList in
				// InitializeComponent: 0 for system nodes, 1 for context nodes.
				systemNode.ImageIndex = 0;
				systemNode.Tag = item;

				GenericSystem genericSystem = item.GetCoreSystem<GenericSystem>();

				if (genericSystem != null)
				{
					foreach (ElevationContext context in genericSystem.GetElevationUtility().Contexts)
					{
						TreeNode contextNode = systemNode.Nodes.Add(context.GetName());
						contextNode.ImageIndex = 1;
						contextNode.Tag = context;

						if (context.Equals(current))
						{
							select = contextNode;
						}
					}
				}
			}

			this.contextsTreeView.ExpandAll();
			// Setting the node raises AfterSelect, which redraws and zooms; with no match nothing
			// is selected.
			this.contextsTreeView.SelectedNode = select;
		}

		/// <summary>
		/// A selected system node carries a SystemRef, not a context, so nothing is redrawn then.
		/// </summary>
		public void UpdateDrawing()
		{
			ElevationContext context = GetCurrentContext();
			if (context == null)
			{
				// Passing false disables every shelf button, and the short-circuit && means
				// HasDoubleFace is never called on the null context.
				this.ShowHide(context, false);
				return;
			}

			Section section = GetCurrentSection();

			// Only Checked is set here; ShowHide separately decides whether the button is enabled.
			this.differentFacesToolStripButton.Checked = context.IsDoubleFace();

			ShowHide(context);

			// A fresh drawing is built on each call, and Refresh only repaints. The zoom is left
			// to callers: AfterSelect refits the view, but the shelf buttons keep the current
			// zoom.
			this.mainCanvas.Drawing = this.CreateElevation(context);
			this.mainCanvas.Refresh();
		}

		/// <summary>
		/// Shelf buttons need a modifiable group shelf and a document the client may edit; the
		/// faces button also needs HasDoubleFace.
		/// </summary>
		private void ShowHide(ElevationContext context)
		{
            GroupShelf shelf = GetCurrentGroupShelf();
			// GetCurrentGroupShelf would throw without a context, and UpdateDrawing only reaches
			// this line once it has one.
			bool isModifiable = shelf != null && shelf.IsModifiable;
			this.ShowHide(context, isModifiable && MoClient.MoClientAccess.CanEditDocument());
		}

		private void ShowHide(ElevationContext context, bool isModifiable)
		{
			this.differentFacesToolStripButton.Enabled = isModifiable && context.HasDoubleFace();
			this.addShelfToolStripButton.Enabled = isModifiable;
			this.modifyShelfToolStripButton.Enabled = isModifiable;
			this.deleteShelfToolStripButton.Enabled = isModifiable;
			this.shelfUpToolStripButton.Enabled = isModifiable;
			this.shelfDownToolStripButton.Enabled = isModifiable;
		}

		private void AddShelfToolStripButtonClick(object sender, System.EventArgs e)
		{
			// Relies on ShowHide, which enables this button only when a group shelf exists.
			this.GetCurrentGroupShelf().NewShelf(GetCurrentSystem());
			this.UpdateDrawing();
		}

		private void ContextsTreeViewAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.UpdateDrawing();
			// Runs after UpdateDrawing so the fit covers the new drawing, including its margin
			// frame.
			this.mainCanvas.ZoomAll();
		}

		private DrawingNET.Drawing CreateElevation(ElevationContext context)
		{
			DrawingNET.Drawing drawing = new DrawingNET.Drawing();

			// The ISO drawing is pushed and popped so its state does not carry into the frame
			// drawn below.
			drawing.PushContext();
			DrawingNET.Drawing elevation = context.CreateISODrawing();
			drawing.AddDrawing(elevation);
			drawing.PopContext();

			DrawingNET.Bounds3 bounds = new DrawingNET.Bounds3();
			bounds.Reset();
			bounds = drawing.GetBounds();

			// The frame is drawn with empty colours, so it adds no visible line but widens the
			// bounds by 20 per side, e.g. 0..100 becomes -20..120, leaving a margin when ZoomAll
			// fits the drawing.
			bounds.Inflate(20);

			drawing.PushContext();

			drawing.SetForeColor(System.Drawing.Color.Empty);
			drawing.SetBackColor(System.Drawing.Color.Empty);
			// A flat box with zero Z and zero depth, placed at the inflated minimum corner. For
			// bounds of -20..120 it starts at -20 and is 140 wide.
			drawing.DrawBox(bounds.Minimum.X, bounds.Minimum.Y, 0, bounds.Size.X, bounds.Size.Y, 0);

			drawing.PopContext();

			return drawing;
		}

		private void DeleteShelfToolStripButtonClick(object sender, System.EventArgs e)
		{
			// Deletes the group shelf's SelectedShelf and relies on ShowHide having enabled the
			// button.
			this.GetCurrentGroupShelf().DeleteShelf(this.GetCurrentGroupShelf().SelectedShelf);
			this.UpdateDrawing();
		}

		private void DifferentFacesToolStripButtonClick(object sender, System.EventArgs e)
		{
			ElevationContext context = this.GetCurrentContext();
			GroupShelf shelf = this.GetCurrentGroupShelf();

			// Applies the opposite of the current face state, then reconfigures IDs against the
			// same section.
			shelf.ChangeDoubleFace(!context.IsDoubleFace());
			shelf.ConfigureId(this.GetCurrentSection());
			// The tree is rebuilt after the face change, then the prior context is reselected by
			// reference and the view refitted.
			this.Initialize();
			// The context was captured before Initialize cleared the tree. If no node holds that
			// exact instance, the selection left by Initialize stays as it is.
			this.SelectElevationContext(context);
			this.mainCanvas.ZoomAll();
		}

		/// <summary>
		/// Null when nothing or a system node is selected.
		/// </summary>
		private ElevationContext GetCurrentContext()
		{
			if (this.contextsTreeView.SelectedNode == null)
				return null;

			return this.contextsTreeView.SelectedNode.Tag as ElevationContext;
		}

		private GroupShelf GetCurrentGroupShelf()
		{
			// GetCurrentSection is called unguarded, so this method needs a selected context just
			// as GetCurrentSection does.
			Section section = this.GetCurrentSection();

			if (section == null)
				return null;

			// Null when the section has no group shelf, which ShowHide treats as not modifiable.
			return section.GetGroupShelf();
		}

		/// <summary>
		/// Callers must have a context selected; there is no null check.
		/// </summary>
		private Section GetCurrentSection()
		{
			return this.GetCurrentContext().Section;
		}

		private BaseSystem GetCurrentSystem()
		{
			// The system passed to NewShelf and ModifyShelf.
			return this.GetCurrentSection().GetSystem();
		}

		/// <summary>
		/// Checks the node itself and then its children, so the first match in depth-first tree
		/// order wins.
		/// </summary>
		private TreeNode GetElevationContextNode(TreeNode node, ElevationContext elevationContext)
		{
			// Tags are compared by reference here, unlike the Equals match in Initialize.
			if (node.Tag == elevationContext)
			{
				return node;
			}

			return GetElevationContextNode(node.Nodes, elevationContext);
		}

		private TreeNode GetElevationContextNode(TreeNodeCollection nodes, ElevationContext elevationContext)
		{
			foreach (TreeNode item in nodes)
			{
				TreeNode finalNode = this.GetElevationContextNode(item, elevationContext);

				if (finalNode != null)
				{
					return finalNode;
				}
			}

			// Null when no node in the collection or below it carries the context.
			return null;
		}

        private void IsoViewLoad(object sender, System.EventArgs e)
		{
			// The tree is first built on Load rather than in the constructor.
			this.Initialize();
		}

		private void ModifyShelfToolStripButtonClick(object sender, System.EventArgs e)
		{
			GroupShelf shelf = this.GetCurrentGroupShelf();

			// Without a selected shelf the click does nothing.
			if (shelf == null || shelf.SelectedShelf == null)
				return;

			shelf.ModifyShelf(this.GetCurrentSystem(), shelf.SelectedShelf);
			this.UpdateDrawing();
		}

		private void SelectElevationContext(ElevationContext elevationContext)
		{
			TreeNode node = GetElevationContextNode(this.contextsTreeView.Nodes, elevationContext);

			if (node == null)
				return;

			this.contextsTreeView.SelectedNode = node;
		}

		private void ShelfDownToolStripButtonClick(object sender, System.EventArgs e)
		{
			// Moves the shelf using the current section and redraws without refitting the view.
			this.GetCurrentGroupShelf().DownShelf(this.GetCurrentSection());
			this.UpdateDrawing();
		}

		private void ShelfUpToolStripButtonClick(object sender, System.EventArgs e)
		{
			// Same flow as the Down button, in the other direction.
			this.GetCurrentGroupShelf().UpShelf(this.GetCurrentSection());
			this.UpdateDrawing();
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only on explicit disposal; components owns imageList.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the tree sits in the left panel and the toolbar plus canvas in the
		/// right. This method also wires AfterSelect, the five shelf buttons, the faces button and
		/// Load to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsoView));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.contextsTreeView = new System.Windows.Forms.TreeView();
			this.mainCanvas = new DrawingNET.Canvas();
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.addShelfToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.modifyShelfToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteShelfToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.shelfUpToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.shelfDownToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.differentFacesToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.mainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.contextsTreeView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.mainCanvas);
			this.splitContainer1.Panel2.Controls.Add(this.mainToolStrip);
			this.splitContainer1.Size = new System.Drawing.Size(840, 439);
			this.splitContainer1.SplitterDistance = 182;
			this.splitContainer1.TabIndex = 1;
			// 
			// contextsTreeView
			// 
			this.contextsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contextsTreeView.FullRowSelect = true;
			this.contextsTreeView.HideSelection = false;
			this.contextsTreeView.ImageIndex = 0;
			this.contextsTreeView.ImageList = this.imageList;
			this.contextsTreeView.Location = new System.Drawing.Point(0, 0);
			this.contextsTreeView.Name = "contextsTreeView";
			this.contextsTreeView.SelectedImageIndex = 0;
			this.contextsTreeView.Size = new System.Drawing.Size(182, 439);
			this.contextsTreeView.TabIndex = 0;
			this.contextsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ContextsTreeViewAfterSelect);
			// 
			// mainCanvas
			// 
			this.mainCanvas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mainCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainCanvas.Location = new System.Drawing.Point(0, 25);
			this.mainCanvas.Name = "mainCanvas";
			this.mainCanvas.Size = new System.Drawing.Size(654, 414);
			this.mainCanvas.TabIndex = 3;
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addShelfToolStripButton,
            this.modifyShelfToolStripButton,
            this.deleteShelfToolStripButton,
            this.toolStripSeparator1,
            this.shelfUpToolStripButton,
            this.shelfDownToolStripButton,
            this.toolStripSeparator2,
            this.differentFacesToolStripButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(654, 25);
			this.mainToolStrip.TabIndex = 2;
			this.mainToolStrip.Text = "toolStrip1";
			// 
			// addShelfToolStripButton
			// 
			this.addShelfToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addShelfToolStripButton.Image")));
			this.addShelfToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addShelfToolStripButton.Name = "addShelfToolStripButton";
			this.addShelfToolStripButton.Size = new System.Drawing.Size(46, 22);
			this.addShelfToolStripButton.Text = "Add";
			this.addShelfToolStripButton.Click += new System.EventHandler(this.AddShelfToolStripButtonClick);
			// 
			// modifyShelfToolStripButton
			// 
			this.modifyShelfToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("modifyShelfToolStripButton.Image")));
			this.modifyShelfToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.modifyShelfToolStripButton.Name = "modifyShelfToolStripButton";
			this.modifyShelfToolStripButton.Size = new System.Drawing.Size(59, 22);
			this.modifyShelfToolStripButton.Text = "Modify";
			this.modifyShelfToolStripButton.Click += new System.EventHandler(this.ModifyShelfToolStripButtonClick);
			// 
			// deleteShelfToolStripButton
			// 
			this.deleteShelfToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteShelfToolStripButton.Image")));
			this.deleteShelfToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteShelfToolStripButton.Name = "deleteShelfToolStripButton";
			this.deleteShelfToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.deleteShelfToolStripButton.Text = "Delete";
			this.deleteShelfToolStripButton.Click += new System.EventHandler(this.DeleteShelfToolStripButtonClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// shelfUpToolStripButton
			// 
			this.shelfUpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("shelfUpToolStripButton.Image")));
			this.shelfUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.shelfUpToolStripButton.Name = "shelfUpToolStripButton";
			this.shelfUpToolStripButton.Size = new System.Drawing.Size(40, 22);
			this.shelfUpToolStripButton.Text = "Up";
			this.shelfUpToolStripButton.Click += new System.EventHandler(this.ShelfUpToolStripButtonClick);
			// 
			// shelfDownToolStripButton
			// 
			this.shelfDownToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("shelfDownToolStripButton.Image")));
			this.shelfDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.shelfDownToolStripButton.Name = "shelfDownToolStripButton";
			this.shelfDownToolStripButton.Size = new System.Drawing.Size(54, 22);
			this.shelfDownToolStripButton.Text = "Down";
			this.shelfDownToolStripButton.Click += new System.EventHandler(this.ShelfDownToolStripButtonClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// differentFacesToolStripButton
			// 
			this.differentFacesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("differentFacesToolStripButton.Image")));
			this.differentFacesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.differentFacesToolStripButton.Name = "differentFacesToolStripButton";
			this.differentFacesToolStripButton.Size = new System.Drawing.Size(101, 22);
			this.differentFacesToolStripButton.Text = "Different Faces";
			this.differentFacesToolStripButton.Click += new System.EventHandler(this.DifferentFacesToolStripButtonClick);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Icons.16x16.ClosedResourceFolder.png");
			this.imageList.Images.SetKeyName(1, "PadIcons.Output.png");
			// 
			// IsoView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "IsoView";
			this.Size = new System.Drawing.Size(840, 439);
			this.Load += new System.EventHandler(this.IsoViewLoad);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
