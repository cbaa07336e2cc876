namespace Utils.Windows {
	/// <summary>
	/// One tab of a notebook: its title and the control it shows.
	/// </summary>
	public class Page {
		public string Title;
		public Control Control;

		public Page (string title, Control control) {
			Title = title;
			Control = control;
		}
	}
}
