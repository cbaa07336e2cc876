namespace Utils.Windows.WinForms
{
	using Foundation;
	using Utils.Data;
	using Control = System.Windows.Forms.Control;

	/// <summary>
	/// A drop-down list of the property's choices; picking one sets the property's value. It
	/// follows later changes of the value, the choices and the visible and enabled state.
	/// </summary>
	class ComboBox<T> : Utils.Windows.ComboBox<T>, IWinFormsControl
	{
		private readonly bool translate;
		private System.Windows.Forms.ComboBox comboBox;
		private bool updating;

		public ComboBox(Property<T> value, bool translate) : base(value)
		{
			this.translate = translate;
			Visible = value.Visible;
			Enabled = value.Enable;
			value.Changed += property => Update();
			value.ChoicesChanged += property => Update();
			value.VisibleChanged += () => Visible = Value.Visible;
			value.EnableChanged += () => Enabled = Value.Enable;
		}

		void IControl.Create()
		{
			if (comboBox != null) return;

			comboBox = new System.Windows.Forms.ComboBox();
			comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox.SelectedIndexChanged += (sender, args) =>
			{
				if (!updating && comboBox.SelectedItem is ComboBoxItem<T> item) Value.Value = item.Value;
			};
			Update();
		}

		Control IWinFormsControl.GetControl() { return comboBox; }

		void IControl.Load()
		{
		}

		void IControl.Update()
		{
			if (comboBox == null || updating) return;

			updating = true;
			try
			{
				// Reading the current choice first lets the property fall back to its first
				// choice when its value is not among them.
				var current = Value.GetPropertyChoice();
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				foreach (var choice in Value.Choices)
				{
					var text = translate ? Globalization.GetText(choice.Value.Text) : choice.Value.Text;
					var index = comboBox.Items.Add(new ComboBoxItem<T>(choice.Key, text));
					if (choice.Value == current) comboBox.SelectedIndex = index;
				}
				comboBox.EndUpdate();
				WinFormsFactory.UpdateBasic(this, comboBox);
			}
			finally
			{
				updating = false;
			}
		}
	}
}
