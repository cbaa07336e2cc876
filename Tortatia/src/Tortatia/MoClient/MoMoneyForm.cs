/*
 * Shows a fixed-size login dialog prefilled from MoMoneyRegistryService and lets the caller read
 * back the typed user name, password and remember choice. The constructor builds nested table
 * layouts and then loads the saved values. OK writes the name and password back to the registry
 * service before closing with a true result, while Cancel closes with false. Callers use the
 * hiding ShowDialog, which returns that flag instead of a DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tortatia.MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.MoClient
{
    public class MoMoneyForm : Form
    {
        /// <summary>
        /// Read once in the constructor, so it must be set before a form is created for the title
        /// to change.
        /// </summary>
        public static string DefaultTitle = "";
        private readonly TextBox passwordTextBox;
        private readonly CheckBox rememberCheckBox;

        private readonly TextBox userNameTextBox;

        /// <summary>
        /// On a new form this stays false unless OK is pressed, so closing with the window's own
        /// button also reads as a cancel.
        /// </summary>
        protected bool Result;

        public MoMoneyForm()
        {
            Text = DefaultTitle;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // The border style and disabled maximize and minimize buttons keep the dialog at this
            // size.
            Size = new Size(360, 220);

            userNameTextBox = new TextBox
            {
                AutoSize = true,
                Dock = DockStyle.Fill
            };

            passwordTextBox = new TextBox
            {
                UseSystemPasswordChar = true,
                BackColor = Color.Beige,
                AutoSize = true,
                Dock = DockStyle.Fill
            };

            var lbluser = new Label
            {
                Text = "Login : ",
                AutoSize = true,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft
            };

            var lblpassword = new Label
            {
                Text = "Password : ",
                AutoSize = true,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft
            };

            var pictureBox = new PictureBox
            {
                Image = MoDrawResources.Connection,
                Size = new Size(64, 64),
                SizeMode = PictureBoxSizeMode.Zoom
            };

            // The zero size is overridden by AutoSize, so the checkbox sizes to its text.
            rememberCheckBox = new CheckBox
            {
                Text = "Remember Password",
                AutoSize = true,
                Dock = DockStyle.Fill,
                Size = new Size(0, 0)
            };

            // Outer grid: picture at top left, fields at top right, a spacer row spanning both
            // columns that takes the leftover height, and buttons at bottom right.
            var layoutPanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12)
            };

            var groupLayoutPanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            // The label column sizes to its text and the text boxes stretch over the rest of the
            // width.
            groupLayoutPanel.ColumnStyles.Clear();
            groupLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            groupLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            groupLayoutPanel.RowStyles.Clear();
            groupLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            groupLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            groupLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            groupLayoutPanel.Controls.Add(lbluser, 0, 0);
            groupLayoutPanel.Controls.Add(userNameTextBox, 1, 0);
            groupLayoutPanel.Controls.Add(lblpassword, 0, 1);
            groupLayoutPanel.Controls.Add(passwordTextBox, 1, 1);
            groupLayoutPanel.Controls.Add(rememberCheckBox, 1, 2);

            var buttonPanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            buttonPanel.ColumnStyles.Clear();
            // Two equal halves, so OK and Cancel get the same width.
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

            buttonPanel.RowStyles.Clear();
            buttonPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var buttonOK = new Button
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Text = "OK",
                MinimumSize = new Size(0, 32)
            };
            buttonOK.Click += OkButtonClick;

            var buttonCancel = new Button
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Text = "Cancel",
                MinimumSize = new Size(0, 32)
            };
            buttonCancel.Click += CancelButtonClick;

            buttonPanel.Controls.Add(buttonOK, 0, 0);
            buttonPanel.Controls.Add(buttonCancel, 1, 0);

            layoutPanel.ColumnStyles.Clear();
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            layoutPanel.RowStyles.Clear();
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // The middle row takes whatever height the auto-sized rows leave, which pushes the
            // buttons to the bottom.
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var spacePanel = new Panel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Fill
            };

            layoutPanel.Controls.Add(pictureBox, 0, 0);
            layoutPanel.Controls.Add(groupLayoutPanel, 1, 0);
            layoutPanel.Controls.Add(spacePanel, 0, 1);
            layoutPanel.SetColumnSpan(spacePanel, 2);
            // The buttons sit only in column 1, so they line up under the fields rather than the
            // picture.
            layoutPanel.Controls.Add(buttonPanel, 1, 2);

            Controls.Add(layoutPanel);

            // Runs last, after the text boxes and checkbox exist, because it writes into them.
            LoadData();
        }

        public string Password => passwordTextBox.Text;
        public bool SavePassword => rememberCheckBox.Checked;
        public string Username => userNameTextBox.Text;

        /// <summary>
        /// Hides Form.ShowDialog with new. A call through a Form reference runs the base version
        /// and returns a DialogResult instead of this flag.
        /// </summary>
        public new bool ShowDialog()
        {
            // Blocks until the form closes. The base DialogResult is discarded and only Result is
            // returned.
            base.ShowDialog();
            return Result;
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            Close(false);
        }

        /// <summary>
        /// Sets Result before closing so that ShowDialog, which returns after the close, reads the
        /// chosen value.
        /// </summary>
        private void Close(bool value)
        {
            Result = value;
            Close();
        }

        private void LoadData()
        {
            userNameTextBox.Text = MoMoneyRegistryService.Instance.GetConnectedUser();
            passwordTextBox.Text = MoMoneyRegistryService.Instance.GetPassword();
            rememberCheckBox.Checked = MoMoneyRegistryService.Instance.GetRememberPassword();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Saving comes before closing, so the registry service gets the new values even if the
            // caller ignores the result.
            SaveData();
            Close(true);
        }

        private void SaveData()
        {
            MoMoneyRegistryService.Instance.SetConnectedUser(Username);
            // The remember choice is passed with the password, and the registry service decides
            // what to keep when it is unchecked.
            MoMoneyRegistryService.Instance.SetPassword(Password, SavePassword);
        }
    }
}
