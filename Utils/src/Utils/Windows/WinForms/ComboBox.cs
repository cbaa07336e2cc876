namespace Utils.Windows.WinForms
{
	using Foundation;
	using Utils.Data;
	using Control = System.Windows.Forms.Control;

	/// <summary>
	/// A drop-down list of the property's choices; picking one sets the property's value. It
	/// follows later changes of the value, the choices and the visible and enabled state. With
	/// images, each choice is drawn with its image before its text.
	/// </summary>
	class ComboBox<T> : Utils.Windows.ComboBox<T>, IWinFormsControl
	{
		private const int ImageSize = 32;
		private readonly bool translate;
		private readonly bool images;
		private System.Windows.Forms.ComboBox comboBox;
		private bool updating;

		public ComboBox(Property<T> value, bool translate, bool images = false) : base(value)
		{
			this.translate = translate;
			this.images = images;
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
			if (images)
			{
				comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				comboBox.ItemHeight = ImageSize;
				comboBox.DrawItem += DrawItem;
			}
			comboBox.SelectedIndexChanged += (sender, args) =>
			{
				if (!updating && comboBox.SelectedItem is ComboBoxItem<T> item) Value.Value = item.Value;
			};
			Update();
		}

		Control IWinFormsControl.GetControl() { return comboBox; }

		private void DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && comboBox.Items[e.Index] is ComboBoxItem<T> item)
			{
				var textLeft = e.Bounds.Left;
				if (Value.Choices.TryGetValue(item.Value, out var choice) && choice.GetImage() is System.Drawing.Image image)
				{
					e.Graphics.DrawImage(image, e.Bounds.Left, e.Bounds.Top, ImageSize, ImageSize);
					textLeft += ImageSize + 4;
				}
				System.Windows.Forms.TextRenderer.DrawText(e.Graphics, item.Name, e.Font,
					new System.Drawing.Point(textLeft, e.Bounds.Top + (e.Bounds.Height - e.Font.Height) / 2), e.ForeColor);
			}
			e.DrawFocusRectangle();
		}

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
