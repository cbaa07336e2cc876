/*
 * Base dialog for wizards: a window whose main table holds a content area above a row of OK and
 * Cancel buttons. Subclasses fill ContentView and override Save. OK sets Result to true, calls
 * Save and closes the window; Cancel sets Result to false and closes without saving.
 */
using Foundation;
using Foundation.Windows;

namespace Tortatia.MoDraw.Wizards
{
	public class WizardView
	{
		protected readonly TableLayout ButtonsLayout;
		protected readonly Button CancelButton;
		protected readonly TableLayout ContentView;
		protected readonly TableLayout MainLayout;
		protected readonly Button OkButton;
		protected readonly Window Window;
		protected bool Editing;
		protected bool Result;

		public WizardView(string title, int width, int height)
		{
			Window = new Window { Title = title };
			Window.SetSize(width, height);
			Result = false;

			MainLayout = new TableLayout();
			ContentView = new TableLayout();
			ButtonsLayout = new TableLayout();
			OkButton = new Button("OK");
			CancelButton = new Button("Cancel");
			OkButton.MinimumSize = new System.Drawing.Size(120, 32);
			CancelButton.MinimumSize = new System.Drawing.Size(120, 32);
			ButtonsLayout.SetContent(new ListOfList<Control> { new Control[] { OkButton, CancelButton } });
			ButtonsLayout.SetRowAutoSize(0);
			// The two buttons split the row evenly, and each is at least 120 by 32.
			ButtonsLayout.SetColumnPercent(0, 50);
			ButtonsLayout.SetColumnPercent(1, 50);
			MainLayout.SetContent(new ListOfList<Control> { new Control[] { ContentView }, new Control[] { ButtonsLayout } });
			MainLayout.SetColumnAutoSize(0);
			MainLayout.SetRowPercent(0, 50);
			MainLayout.SetRowPercent(1, 50);
			MainLayout.SetRowAutoSize(1);
			OkButton.Clicked += () =>
			{
				Result = true;
				Save();
				Window.Close();
			};
			CancelButton.Clicked += () =>
			{
				Result = false;
				Window.Close();
			};

			Window.AddControl(MainLayout);
		}

		public virtual void Save()
		{
		}

		/// <summary>
		/// Returns Result as it stands once Window.Show returns. It is true only if OK was clicked
		/// before then.
		/// </summary>
		public bool ShowDialog()
		{
			Window.Show();
			return Result;
		}
	}
}
