/*
 * Edits a GenericCollection of objects. A list view shows each element's ToString, and picking a
 * row loads that element into an editor built for its runtime type inside the Description group.
 * Add appends a new element and selects the last row, and Delete removes the selected element;
 * both rebuild the list. Rows are rebuilt from the collection in enumeration order, so a row index
 * is also the element's index in the collection. The embedded editor sits one EmbeddedLevel below
 * this control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Utils.Core;
using Foundation;

namespace Utils.UI
{
	public class CollectionControl : BaseControl
	{
		private System.ComponentModel.IContainer components;

		#region Описание

		private GenericCollection<Object> Collection;

		public override object Data
		{
			get
			{
				// When a row is selected, the item editor's Data getter runs here, before the
				// collection is handed out.
				if (SelectedItem() != null)
					GenericService.DoNothing(ItemControl.Data);

				RefreshListView();
				return Collection;
			}
			set
			{
				Collection = (GenericCollection<Object>)value;
				CreateUIControl(Collection.CollectionType());
				RefreshListView();
			}
		}

		#endregion Описание

		private BaseControl ItemControl;
		internal System.Windows.Forms.ListView lvItems;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.GroupBox grpDescription;
		internal System.Windows.Forms.Button cmdAdd;
		internal System.Windows.Forms.Button cmdDelete;

		#region Общие методы

		public CollectionControl(string Name, int EmbeddedLevel) : this()
		{
			this.Name = Name;
			this.EmbeddedLevel = EmbeddedLevel;
			ItemControl = new ObjectControl(Name, typeof(Object), 0);
		}

		public void Add(object anObject)
		{
			Collection.Add(anObject);
		}

		protected void CreateUIControl(System.Type Type)
		{
			// The editor is rebuilt only when the element type changes; rows of the same type
			// reuse it and only get new Data.
			if (ItemControl.Type != Type)
			{
				grpDescription.Controls.Clear();
				ItemControl = new ObjectControl(this.Name, Type, EmbeddedLevel - 1);
				grpDescription.Controls.Add(ItemControl);

				ItemControl.Left = 10;
				ItemControl.Top = 20;

				// Shrinks the group around the editor and adds 10 pixels each way as margin. It
				// then makes the list as tall as the group and shrinks this control to fit.
				ControlService.ResizeToMinimum(grpDescription);
				grpDescription.Width += 10;
				grpDescription.Height += 10;

				lvItems.Height = grpDescription.Height;
				ControlService.ResizeToMinimum(this);
			}
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			Add(Collection.CreateNew());
			RefreshListView();
			lvItems.Items[lvItems.Items.Count - 1].Selected = true;
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			Collection.Remove(SelectedItem());
			RefreshListView();
		}

		private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SelectedItem() != null)
			{
				CreateUIControl(SelectedItem().GetType());
				ItemControl.Data = SelectedItem();
			}

			ShowHideDetails();
		}

		private void RefreshListView()
		{
			// The selected index is saved before clearing and reapplied afterwards, so a rebuild
			// keeps the same row selected.
			int i = ListViewService.GetSelectedIndex(lvItems);

			lvItems.Items.Clear();
			foreach (object anObject in Collection)
				lvItems.Items.Add(anObject.ToString());

			ListViewService.SetSelectedIndex(lvItems, i);

			ShowHideDetails();
		}

		private Object SelectedItem()
		{
			// Only the first selected index is read; MultiSelect is off, so at most one row can be
			// selected.
			if (lvItems.SelectedIndices.Count > 0)
				return Collection[lvItems.SelectedIndices[0]];
			else
				return null;
		}

		private void ShowHideDetails()
		{
			grpDescription.Visible = SelectedItem() != null;
		}

		#endregion Общие методы

		public CollectionControl()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.lvItems = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.grpDescription = new System.Windows.Forms.GroupBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvItems
			// 
			this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.ColumnHeader1});
			this.lvItems.FullRowSelect = true;
			this.lvItems.HideSelection = false;
			this.lvItems.Location = new System.Drawing.Point(8, 40);
			this.lvItems.MultiSelect = false;
			this.lvItems.Name = "lvItems";
			this.lvItems.Size = new System.Drawing.Size(168, 232);
			this.lvItems.TabIndex = 0;
			this.lvItems.UseCompatibleStateImageBehavior = false;
			this.lvItems.View = System.Windows.Forms.View.Details;
			this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
			// 
			// ColumnHeader1
			// 
			this.ColumnHeader1.Text = "Name";
			this.ColumnHeader1.Width = 163;
			// 
			// grpDescription
			// 
			this.grpDescription.Location = new System.Drawing.Point(184, 8);
			this.grpDescription.Name = "grpDescription";
			this.grpDescription.Size = new System.Drawing.Size(312, 264);
			this.grpDescription.TabIndex = 1;
			this.grpDescription.TabStop = false;
			this.grpDescription.Text = "Description";
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(8, 8);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(56, 24);
			this.cmdAdd.TabIndex = 2;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(72, 8);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(56, 24);
			this.cmdDelete.TabIndex = 3;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// CollectionControl
			// 
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.grpDescription);
			this.Controls.Add(this.lvItems);
			this.Name = "CollectionControl";
			this.Size = new System.Drawing.Size(504, 280);
			this.ResumeLayout(false);
		}
	}
}
