namespace Utils.Windows.WinForms
{
	using Utils.Data;
	using Control = System.Windows.Forms.Control;

	/// <summary>
	/// A check box bound to its property both ways; it also follows the property's visible and
	/// enabled state.
	/// </summary>
	class CheckBox : Utils.Windows.CheckBox, IWinFormsControl
	{
		private System.Windows.Forms.CheckBox checkBox;
		private bool updating;

		public CheckBox(string title, Property<bool> value) : base(title, value)
		{
			Visible = value.Visible;
			Enabled = value.Enable;
			// Before Create, Update returns at once; Create then applies the current value.
			value.Changed += property => Update();
			value.VisibleChanged += () => Visible = Value.Visible;
			value.EnableChanged += () => Enabled = Value.Enable;
		}

		void IControl.Create()
		{
			if (checkBox != null) return;

			checkBox = new System.Windows.Forms.CheckBox();
			checkBox.AutoSize = true;
			checkBox.CheckedChanged += (sender, args) =>
			{
				// While Update sets Checked, updating is true, so the change is not written back
				// into the property.
				if (!updating) Value.Value = checkBox.Checked;
			};
			Update();
		}

		Control IWinFormsControl.GetControl() { return checkBox; }

		void IControl.Load()
		{
		}

		void IControl.Update()
		{
			if (checkBox == null) return;

			updating = true;
			try
			{
				checkBox.Text = Text;
				checkBox.Checked = Value.Value;
				WinFormsFactory.UpdateBasic(this, checkBox);
			}
			finally
			{
				// Reset in finally, even if UpdateBasic throws; otherwise the box would stop
				// writing to the property.
				updating = false;
			}
		}
	}
}
