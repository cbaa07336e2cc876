namespace Utils.Windows.WinForms
{
	using Control = System.Windows.Forms.Control;

	/// <summary>
	/// A push button that raises Clicked when pressed.
	/// </summary>
	class Button : Utils.Windows.Button, IWinFormsControl
	{
		private System.Windows.Forms.Button button;

		public Button(string title) : base(title) { }

		void IControl.Create()
		{
			// Create runs at most once; later calls keep the existing control and its Click
			// handler.
			if (button != null) return;

			button = new System.Windows.Forms.Button();
			button.AutoSize = true;
			button.Click += (sender, args) => InvokeClicked();
			Update();
		}

		Control IWinFormsControl.GetControl() { return button; }

		void IControl.Load()
		{
		}

		void IControl.Update()
		{
			// Before Create there is no control; Create calls Update to apply the state.
			if (button == null) return;

			button.Text = Text;
			button.Image = Image;
			WinFormsFactory.UpdateBasic(this, button);
		}
	}
}
