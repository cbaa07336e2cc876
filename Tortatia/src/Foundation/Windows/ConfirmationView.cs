/*
 * Wraps another view's control above an OK/Cancel row, shows it in a window and reports which
 * button closed it.
 */
using Tortatia.MoClient;

namespace Foundation.Windows {
    public class ConfirmationView : View {
        public Button okButton;
        public Button cancelButton;
        public TableLayout tableLayout;
        bool Result;

        public ConfirmationView(View view) {
            tableLayout = new TableLayout();
            okButton = new Button("OK");
            cancelButton = new Button("Cancel");

            // OK is enabled only when MoClientAccess.CanEditDocument() returns true.
            okButton.Enabled = MoClientAccess.CanEditDocument();

            // The table has 3 columns and 2 rows. The content spans all three columns of the
            // stretching first row. The 32-high bottom row holds a stretching spacer and two
            // 120-wide buttons.
            tableLayout.SetColumnRow(3, 2);
            tableLayout.SetRowPercent(0, 100);
            tableLayout.SetRowFixe(1, 32);
            tableLayout.SetColumnPercent(0, 100);
            tableLayout.SetColumnFixe(1, 120);
            tableLayout.SetColumnFixe(2, 120);

            tableLayout.Add(view.CreateControl(), 0, 0, 3, 1);
            tableLayout.Add(new Label(""), 0, 1);
            tableLayout.Add(okButton, 1, 1);
            tableLayout.Add(cancelButton, 2, 1);
        }
        /// <summary>
        /// Both handlers record the outcome and close the window. Result is read after Show and
        /// stays false unless the OK handler ran.
        /// </summary>
        public static bool ShowWindow(string title, View view, int width, int height) {
            var confirmation = new ConfirmationView(view);
            var window = new Window() {
                Title = title,
                MinimizeBox = false,
                MaximizeBox = false,
                CanResize = true
            };
            window.SetSize(width, height);
            window.AddControl(confirmation.tableLayout);
            confirmation.okButton.Clicked += () => {
                confirmation.Result = true;
                window.Close();
            };
            confirmation.cancelButton.Clicked += () => {
                confirmation.Result = false;
                window.Close();
            };
            window.Show();
            return confirmation.Result;
        }
    }
}
