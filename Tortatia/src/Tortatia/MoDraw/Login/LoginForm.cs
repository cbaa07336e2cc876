/*
 * Builds a modal login dialog whose header holds an icon and a title. A left column takes login
 * buttons added by callers, and a right column holds fixed slots: register at row 0, custom login
 * at row 1, a spacer at row 2 and exit at row 3. A button click does not run its action at once:
 * it records the action in postAction and closes the form. ShowDialog then runs the recorded
 * action after the modal loop returns. Buttons must be added before ShowDialog, because ShowDialog
 * appends a filler below the login buttons.
 */
using Tortatia.MoDraw.Main;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Login
{
  public class LoginForm : Form
  {
    /// <summary>
    /// Minimum button widths for the left login column and the right fixed-slot column; both are
    /// 220 pixels.
    /// </summary>
    private const int LeftButtonWidth = 220;
    private const int RightButtonWidth = 220;
    /// <summary>
    /// Right-hand column with four fixed row slots, filled by the Set...Action methods and
    /// AddButtonSpacing.
    /// </summary>
    private readonly TableLayoutPanel buttonsLayout;
    /// <summary>
    /// Left-hand column of caller-added login buttons, stacked in call order.
    /// </summary>
    private readonly TableLayoutPanel loginButtonsLayout;
    /// <summary>
    /// Holds the action of the last clicked button. It stays null when the dialog closes any other
    /// way, such as the close box, so nothing runs afterwards.
    /// </summary>
    private Action postAction;

    public LoginForm()
    {
      this.StartPosition = FormStartPosition.CenterScreen;
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.AutoScaleMode = AutoScaleMode.Font;
      var layout = new TableLayoutPanel
      {
        Dock = DockStyle.Fill,
        AutoSize = true,
      };

      var pictureBox = new PictureBox
      {
        Image = MoDrawResources.Connection,
        Size = new Size(48, 48),
        SizeMode = PictureBoxSizeMode.Zoom,
      };

      var label = new Label
      {
        Font = new Font("Tahoma", 20, FontStyle.Bold),
        Text = "MoDraw Login",
        TextAlign = ContentAlignment.MiddleLeft,
        AutoSize = true,
        Dock = DockStyle.Fill,
      };

      var headerLayout = new TableLayoutPanel
      {
        Dock = DockStyle.Fill,
        AutoSize = true,
        AutoSizeMode = AutoSizeMode.GrowAndShrink
      };
      headerLayout.Controls.Add(pictureBox, 0, 0);
      headerLayout.Controls.Add(label, 1, 0);
      this.buttonsLayout = new TableLayoutPanel
      {
        Dock = DockStyle.Fill,
        AutoSize = true,
        AutoSizeMode = AutoSizeMode.GrowAndShrink
      };
      // Clearing the row styles and then adding four AutoSize rows gives one row to each fixed
      // slot.
      this.buttonsLayout.RowStyles.Clear();
      this.buttonsLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
      this.buttonsLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
      this.buttonsLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
      this.buttonsLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
      // Puts a panel with a minimum height of 50 in slot 2, which separates the custom login
      // button above it from Exit below it.
      AddButtonSpacing();
      this.loginButtonsLayout = new TableLayoutPanel
      {
        Dock = DockStyle.Fill,
        AutoSize = true,
        AutoSizeMode = AutoSizeMode.GrowAndShrink,
      };
      this.loginButtonsLayout.RowStyles.Clear();

      // The header sits at the top left with the login buttons below it, and buttonsLayout in
      // column 1 spans both rows, so the right column runs the full height of the dialog.
      layout.Controls.Add(headerLayout, 0, 0);
      layout.Controls.Add(this.loginButtonsLayout, 0, 1);
      layout.Controls.Add(this.buttonsLayout, 1, 0);
      layout.SetRowSpan(this.buttonsLayout, 2);
      layout.Padding = new Padding(12);

      this.Controls.Add(layout);
    }

    public void AddButtonSpacing()
    {
      var panel = new Panel
      {
        MinimumSize = new Size(0, 50),
        AutoSize = true,
        AutoSizeMode = AutoSizeMode.GrowAndShrink,
        BackColor = Color.Aqua,
      };

      this.buttonsLayout.Controls.Add(panel, 0, 2);
    }

    public void AddLoginButton(string title, Action action)
    {
      // Using the current control count as the row stacks buttons in call order: the first goes to
      // row 0, the second to row 1, and so on.
      int row = this.loginButtonsLayout.Controls.Count;
      var button = CreateButton(MoDrawResources.user_black, title, action, LeftButtonWidth);
      this.buttonsLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
      this.loginButtonsLayout.Controls.Add(button, 0, row);
    }

    public void SetCustomLoginAction(Action action)
    {
      var button = CreateButton(MoDrawResources.user_silhouette_question, "Tortatia Internal Only ...", action, RightButtonWidth);
      this.buttonsLayout.Controls.Add(button, 0, 1);
    }

    public void SetExitAction(Action action)
    {
      var button = CreateButton(MoDrawResources.control_power, "Exit", action, RightButtonWidth);
      this.buttonsLayout.Controls.Add(button, 0, 3);
    }

    public void SetRegisterNewAction(Action action)
    {
      var button = CreateButton(MoDrawResources.application_plus, "Register MoNet User ...", action, RightButtonWidth);
      this.buttonsLayout.Controls.Add(button, 0, 0);
    }

    public void SetTitle(string title)
    {
      this.Text = title;
    }

    /// <summary>
    /// Declared with new, so it hides Form.ShowDialog instead of overriding it. A call through a
    /// Form-typed reference runs the base method and skips both the filler and the post action.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      // AutoSize is switched on just before the dialog is shown, so together with GrowAndShrink
      // the dialog fits the buttons added so far.
      this.AutoSize = true;
      // Every call appends another filler, so showing the same form twice leaves two fillers.
      AddLoginBottom();
      var result = base.ShowDialog();
      // The chosen action runs only after the modal loop has ended, with this dialog already
      // closed.
      this.postAction?.Invoke();
      return result;
    }

    private void AddLoginBottom()
    {
      // The filler goes one row below the last login button.
      int row = this.loginButtonsLayout.Controls.Count;
      var panel = new Panel
      {
        AutoSize = true,
        AutoSizeMode = AutoSizeMode.GrowAndShrink,
      };
      this.buttonsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
      this.loginButtonsLayout.Controls.Add(panel, 0, row);
    }

    /// <summary>
    /// Docked to fill, so the buttons in one column stretch to the widest one. The width argument
    /// sets only the minimum width, and the height is at least 40.
    /// </summary>
    private Button CreateButton(Image image, string title, Action action, int width)
    {
      var button = new Button
      {
        Text = title,
        ImageAlign = ContentAlignment.MiddleLeft,
        Image = image,
        TextAlign = ContentAlignment.MiddleCenter,
        MinimumSize = new Size(width, 40),
        Padding = new Padding(5),
        AutoSizeMode = AutoSizeMode.GrowAndShrink,
        AutoSize = true,
        Dock = DockStyle.Fill,
      };
      SetAction(button, action);
      return button;
    }

    /// <summary>
    /// Every click overwrites postAction and then closes the form, so only the button that closed
    /// the dialog has its action run by ShowDialog.
    /// </summary>
    private void SetAction(Button button, Action action)
    {
      button.Click += (sender, args) =>
      {
        this.postAction = action;
        this.Close();
      };
    }
  }
}
