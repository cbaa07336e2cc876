/*
 * Adapters that turn toolkit-neutral Utils.Windows controls into WinForms controls. Each adapter
 * builds its native control in Create, which returns at once if the control already exists, and
 * hands it out through GetControl. Update copies model state onto the native control and does
 * nothing before Create, and Load passes on to children. WinFormsFactory.ToWinForms is the entry
 * point, and the container helpers create and update every child before syncing the native child
 * list with the model's, so a whole tree is built from its root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;

namespace Utils.Windows.WinForms
{
	using Control = System.Windows.Forms.Control;

	class FlowLayout : Utils.Windows.FlowLayout, IWinFormsControl
	{
		private FlowLayoutPanel panel;

		public FlowLayout(DirectionEnum direction) : base(direction) { }

		void IControl.Create()
		{
			if (panel != null) return;

			panel = new FlowLayoutPanel();
			panel.Padding = new Padding(0);
			panel.Margin = new Padding(0);
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = false;
			panel.AutoSize = true;
			panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// With no wrapping, all children stay on one line or column and the panel grows to fit
			// them.
			panel.WrapContents = false;

			// Only LeftRight and TopBottom are mapped; any other value keeps the panel's default
			// flow direction.
			switch (Direction)
			{
				case DirectionEnum.LeftRight: panel.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight; break;
				case DirectionEnum.TopBottom: panel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown; break;
			}

			Update();
		}

		Control IWinFormsControl.GetControl() { return panel; }

		void IControl.Load()
		{
			foreach (Utils.Windows.Control control in Controls) ((IControl)control).Load();
		}

		void IControl.Update()
		{
			if (panel == null) return;

			panel.SuspendLayout();

			WinFormsFactory.UpdateBasic(this, panel);
			WinFormsFactory.UpdateContainer(this, panel);

			panel.PerformLayout();
			panel.ResumeLayout();
		}
	}

	class GridControl : Utils.Windows.GridControl, IWinFormsControl
	{
		private ListView listView;

		void IControl.Create()
		{
			if (listView != null) return;

			listView = new ListView();
			listView.AutoSize = true;
			listView.View = View.Details;
			listView.GridLines = true;
			listView.FullRowSelect = true;
			listView.HideSelection = false;
			// Selected becomes the Tag (the row's key) of the last selected row, or null when
			// nothing is selected; listeners are told afterwards.
			listView.SelectedIndexChanged += (a, b) =>
			{
				Selected = null;
				foreach (ListViewItem item in listView.SelectedItems)
					Selected = item.Tag;

				InvokeSelectionChanged();
			};

			listView.Columns.Add(Globalization.GetText("Name"), 100);

			Update();
		}

		Control IWinFormsControl.GetControl() { return listView; }

		void IControl.Load()
		{
		}

		void IControl.Update()
		{
			if (listView == null) return;

			WinFormsFactory.UpdateBasic(this, listView);

			// Rows are rebuilt from Rows, taking text from the value and Tag from the key, with
			// redrawing held off until all rows are added.
			listView.BeginUpdate();
			listView.Items.Clear();
			foreach (var key in Rows.Keys)
				listView.Items.Add(Rows[key]).Tag = key;

			listView.EndUpdate();

			SelectItem();
			((IControl)this).Load();
		}

		private void SelectItem()
		{
			if (listView == null) return;

			listView.SelectedItems.Clear();
			foreach (ListViewItem item in listView.Items)
			{
				// Both sides are typed object, so Equals compares them by value.
				if (Equals(item.Tag, Selected))
					item.Selected = true;
			}
		}
	}

	class GroupBox : Utils.Windows.GroupBox, IWinFormsControl
	{
		private System.Windows.Forms.GroupBox groupBox;

		public GroupBox(string title) : base(title) { }

		void IControl.Create()
		{
			if (groupBox != null) return;

			groupBox = new System.Windows.Forms.GroupBox();
			groupBox.Text = Text;
			groupBox.Dock = DockStyle.Fill;
			groupBox.AutoSize = true;
			groupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Update();
		}

		Control IWinFormsControl.GetControl() { return groupBox; }

		void IControl.Load()
		{
			foreach (Utils.Windows.Control control in Controls) ((IControl)control).Load();
		}

		void IControl.Update()
		{
			if (groupBox == null) return;

			groupBox.SuspendLayout();

			WinFormsFactory.UpdateBasic(this, groupBox);
			WinFormsFactory.UpdateContainer(this, groupBox);

			groupBox.ResumeLayout();
		}
	}

	class Label : Utils.Windows.Label, IWinFormsControl
	{
		private System.Windows.Forms.Label label;

		public Label(string title) : base(title) { }

		void IControl.Create()
		{
			if (label != null) return;

			label = new System.Windows.Forms.Label()
			{
				Dock = DockStyle.Fill,
				AutoSize = true,
				TextAlign = ContentAlignment.MiddleLeft,
			};

			// Copies the native label's default padding into the model, so later updates write
			// that default back rather than the model's earlier value.
			Padding = label.Padding;
			Update();
		}

		Control IWinFormsControl.GetControl() { return label; }

		void IControl.Load()
		{
		}

		void IControl.Update()
		{
			if (label == null) return;

			label.Text = Text;
			label.Padding = Padding;
			WinFormsFactory.UpdateBasic(this, label);
			// A zero size asks for the unconstrained preferred size, so the label fits its whole
			// text without a width limit.
			label.Size = label.GetPreferredSize(new System.Drawing.Size(0,0));
			label.BorderStyle = HasBorder ? BorderStyle.FixedSingle : BorderStyle.None;

			((IControl)this).Load();
		}
	}

	class Notebook : Utils.Windows.Notebook, IWinFormsControl
	{
		private TabControl tabControl;

		void IControl.Create()
		{
			if (tabControl != null) return;

			tabControl = new TabControl();
			tabControl.Dock = DockStyle.Fill;
			tabControl.AutoSize = true;

			// Each page becomes a tab with a translated title and 5 pixels of padding. The page's
			// control is created here and its native control placed inside the tab.
			foreach (Page page in Pages)
			{
				var tabPage = new TabPage(Globalization.GetText(page.Title));
				tabPage.Padding = new Padding(5);
				var control = (IWinFormsControl)page.Control;
				control.Create();
				tabPage.Controls.Add(control.GetControl());
				tabControl.TabPages.Add(tabPage);
			}
		}

		Control IWinFormsControl.GetControl() { return tabControl; }

		void IControl.Load()
		{
			foreach (Page page in Pages) ((IControl)page.Control).Load();
		}

		void IControl.Update()
		{
			if (tabControl == null) return;
			WinFormsFactory.UpdateBasic(this, tabControl);
			// After its own colors and state, forwards Update to each page's control.
			foreach (Page page in Pages) ((IControl)page.Control).Update();
		}
	}

	class TableLayout : Utils.Windows.TableLayout, IWinFormsControl
	{
		private TableLayoutPanel panel;

		public TableLayout(int columnCount, int rowCount) : base(columnCount, rowCount) { }

		void IControl.Create()
		{
			if (panel != null) return;

			panel = new TableLayoutPanel();
			panel.SuspendLayout();
			panel.Padding = new Padding(3);
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			panel.AutoSize = true;
			panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// Column and row counts are copied only here; Update positions the children but does
			// not change the counts.
			panel.ColumnCount = ColumnCount;
			panel.RowCount = RowCount;
			panel.ResumeLayout();
			Update();
		}

		Control IWinFormsControl.GetControl() { return panel; }

		void IControl.Load()
		{
			foreach (Utils.Windows.Control control in Controls) ((IControl)control).Load();
		}

		void IControl.Update()
		{
			if (panel == null) return;

			panel.SuspendLayout();

			WinFormsFactory.UpdateBasic(this, panel);
			WinFormsFactory.UpdateTableLayout(this, panel);

			panel.ResumeLayout();
		}
	}

	public class WinFormsFactory
	{
		public static Control ToWinForms(Utils.Windows.Control control)
		{
			var winformsControl = control as IWinFormsControl;
			// A control without a WinForms adapter yields null.
			if (winformsControl == null) return null;

			winformsControl.Create();
			return winformsControl.GetControl();
		}

		public static void UpdateBasic(Utils.Windows.Control control, Control winformControl)
		{
			// Copies colors, Enabled and Visible, the properties that all six adapters share.
			winformControl.ForeColor = control.ForeColor.GetWinFormsColor();
			winformControl.BackColor = control.BackColor.GetWinFormsColor();
			winformControl.Enabled = control.Enabled;
			winformControl.Visible = control.Visible;
		}

		public static void UpdateContainer(Container container, Control wfContainer)
		{
			// Children are created and updated first, so each GetControl below returns a built
			// native control.
			CreateUpdateControls(container);

			var newControls = new List<Control>();
			foreach (Utils.Windows.Control control in container.Controls)
				newControls.Add(((IWinFormsControl)control).GetControl());

			// Native children missing from the model are collected first and removed in a second
			// pass. Example: model [A, B] and native [B, C] remove C, add A, then set A to index 0
			// and B to 1.
			var oldControls = new List<Control>();
			foreach (Control control in wfContainer.Controls)
				if (!newControls.Contains(control))
					oldControls.Add(control);

			foreach (Control control in oldControls)
				wfContainer.Controls.Remove(control);

			foreach (Control control in newControls)
			{
				if (!wfContainer.Controls.Contains(control))
					wfContainer.Controls.Add(control);
				
				// Setting each child index to its model position makes the native order match the
				// model order, which a FlowLayoutPanel follows when laying out.
				wfContainer.Controls.SetChildIndex(control, newControls.IndexOf(control));
			}
		}

		public static void UpdateTableLayout(Container container, TableLayoutPanel wfContainer)
		{
			CreateUpdateControls(container);

			var newControls = new List<Control>();
			foreach (Utils.Windows.Control control in container.Controls)
				newControls.Add(((IWinFormsControl)control).GetControl());

			var oldControls = new List<Control>();
			foreach (Control control in wfContainer.Controls)
				if (!newControls.Contains(control))
					oldControls.Add(control);

			foreach (Control control in oldControls)
				wfContainer.Controls.Remove(control);

			foreach (Utils.Windows.Control c in container.Controls)
			{
				var control = ((IWinFormsControl)c).GetControl();

				if (!wfContainer.Controls.Contains(control))
					wfContainer.Controls.Add(control);

				// Table children are placed by their model Column and Row rather than by their
				// order.
				wfContainer.SetCellPosition(control, new TableLayoutPanelCellPosition(c.Column, c.Row));
			}
		}

		private static void CreateUpdateControls(Container container)
		{
			foreach (Utils.Windows.Control control in container.Controls)
			{
				((IWinFormsControl)control).Create();
				control.Update();
			}
		}
	}
}
