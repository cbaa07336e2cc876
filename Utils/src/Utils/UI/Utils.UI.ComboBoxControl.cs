/*
 * A single drop-down list whose entries carry keys. ComboBoxCommand holds the key and text pairs
 * and moves them into the inner ComboBox, and Value reads or selects by key rather than by text.
 * Every change of the selected index, including changes made from code, raises DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;
using Foundation;

namespace Utils.UI
{
	public class ComboBoxControl : UserControl
	{
		readonly ComboBoxCommand combo = new ComboBoxCommand();
		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.ComboBox defaultComboBox;

		public object Value
		{
			get
			{
				return combo.GetValue();
			}
			set { combo.SetValue(value); }
		}

		public void AddItem(object key, string text)
		{
			combo.Add(key, text);
		}

		public void Clear()
		{
			combo.Clear();
		}

		public delegate void DataChangedEventHandler();

		public event DataChangedEventHandler DataChanged;

		public void Fill()
		{
			combo.FillNoSelect();
		}

		/// <summary>
		/// Returns the selected key cast to T; with no selection it tries to create a fresh T
		/// through GenericService.
		/// </summary>
		public T GetValue<T>()
		{
			if (Value != null)
				return (T)Value;

			try
			{
				return GenericService.CreateInstance<T>();
			}
			catch (Exception)
			{
				return (T)Value;
			}
		}

		public void PerformDataChanged()
		{
			if (DataChanged != null) DataChanged();
		}

		public void Restore()
		{
			combo.Restore();
		}

		public void SelectLast()
		{
			if (defaultComboBox.Items.Count > 0)
				defaultComboBox.SelectedIndex = defaultComboBox.Items.Count - 1;
		}

		public void SelectValidItem()
		{
			ComboBoxCommand.SelectValidItem(defaultComboBox);
		}

		public void SetChoices(IEnumerable<Foundation.Choice> choices)
		{
			// Rebuilds the list from the choices without selecting anything, then picks the first
			// entry only if nothing ends up selected.
			Clear();
			foreach (var choice in choices)
				AddItem(choice.Value, choice.Description);
			Fill();
			SelectValidItem();
		}

		public void SetValue<T>(T value)
		{
			Value = value;
		}

		public void Store()
		{
			combo.Store();
		}

		private void ComboSelectedIndexChanged(object sender, EventArgs e)
		{
			PerformDataChanged();
		}

		private void Initialize()
		{
			combo.Initialize(defaultComboBox);
		}

		public void EnsureChoice(Foundation.Choice choice)
		{
			// Adds the choice only when its key is absent. The refill clears the list and selects
			// nothing, so a caller that needs a selection must set one afterwards.
			combo.EnsureItem(choice.Value, choice.Description);
			Fill();
		}

		public void Adjust()
		{
			defaultComboBox.Dock = DockStyle.Fill;
			defaultComboBox.Size = new System.Drawing.Size(128, 24);
			defaultComboBox.MinimumSize = new System.Drawing.Size(128, 24);
			defaultComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.Padding = new System.Windows.Forms.Padding(0);
			this.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Dock = DockStyle.Fill;
			// The height is the combo's 24 pixels plus the vertical margin, which is 0 here, so
			// the minimum size is 128 by 24.
			this.MinimumSize = new System.Drawing.Size(128, 24 + this.Margin.Size.Height);
		}

		public ComboBoxControl()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
			// Must follow InitializeComponent, which creates the combo box that this call binds
			// to.
			Initialize();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.defaultComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// cbCombo
			// 
			this.defaultComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
			| AnchorStyles.Left
			| AnchorStyles.Right;
			this.defaultComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.defaultComboBox.Location = new System.Drawing.Point(0, 0);
			this.defaultComboBox.Name = "cbCombo";
			this.defaultComboBox.Size = new System.Drawing.Size(128, 21);
			this.defaultComboBox.TabIndex = 0;
			this.defaultComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboSelectedIndexChanged);
			// 
			// ComboBoxControl
			// 
			this.Controls.Add(this.defaultComboBox);
			this.Name = "ComboBoxControl";
			this.Size = new System.Drawing.Size(128, 24);
			this.ResumeLayout(false);
		}
	}
}
