/*
 * Shows the messages held by MessageManager.Instance in a docked MessagesControl, filtered by
 * three toggle buttons on a tool strip. Each button click flips its own Checked state and re-reads
 * the full message list, which FilterMessage then trims by type. Closing the window only hides it,
 * so the same instance can be shown again and refreshed through the public UpdateMessages.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDraw;
using Utils.Core;
using Message = global::MoDraw.Message;

namespace Tortatia.MoDraw.Main
{
	public class MessageManagerForm : Form
    {
        private ToolStrip ToolBar
        {
            get;
        }

        private MessagesControl MessagesControl
        {
            get;
        }

        private ToolStripButton NoteToolBarItem
        {
            get;
        }

        private ToolStripButton WarningToolBarItem
        {
            get;
        }

        private ToolStripButton ErrorToolBarItem
        {
            get;
        }

        public MessageManagerForm()
        {
            var screenSize = Screen.PrimaryScreen.WorkingArea.Size;

            this.Text = "Messages";
            StartPosition = FormStartPosition.Manual;
            ClientSize = new System.Drawing.Size(800, 600);
            // Places the window in the bottom-right corner of the primary screen's working area,
            // using the outer size that results from the 800×600 client size set just above.
            Location = new System.Drawing.Point(screenSize.Width - Size.Width, screenSize.Height - Size.Height);
            TopMost = true;
            ShowInTaskbar = true;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;

            FormClosing += Form_Closing;

            MessagesControl = new MessagesControl
            {
                Dock = DockStyle.Fill
            };
            ToolBar = new ToolStrip
            {
                Dock = DockStyle.Top
            };

            // Notes start hidden, while warnings and errors start shown.
            NoteToolBarItem = CreateButton("Note", Message.TypeEnum.Note, false );
            WarningToolBarItem = CreateButton("Warning", Message.TypeEnum.Warning, true);
            ErrorToolBarItem = CreateButton("Error", Message.TypeEnum.Error, true);

            ToolBar.Items.Add(NoteToolBarItem);
            ToolBar.Items.Add(WarningToolBarItem);
            ToolBar.Items.Add(ErrorToolBarItem);

            Controls.Add(MessagesControl);
            Controls.Add(ToolBar);

            // Fills the list once at construction; later changes to the messages appear only after
            // another call to UpdateMessages or a button click.
            UpdateMessages();
        }

        private ToolStripButton CreateButton(string title, Message.TypeEnum type, bool isChecked)
        {
            var toolStripButton = new ToolStripButton(title)
            {
                Image = Message.GetImage(type),
                Checked = isChecked
            };

            toolStripButton.Click += (sender, e) =>
            {
                // The button toggles its own Checked state here before the list is rebuilt, so the
                // filter reads the new state.
                toolStripButton.Checked = !toolStripButton.Checked;
                UpdateMessages(MessageManager.Instance.GetMessages());
            };

            return toolStripButton;
        }

        public void UpdateMessages()
        {
            var messages = MessageManager.Instance.GetMessages();
            UpdateMessages(messages);
        }

        private void UpdateMessages(IEnumerable<Message> messages)
        {
            var filteredMessages = messages.Where(FilterMessage).ToList();

            MessagesControl?.UpdateMessages(filteredMessages);
        }

        private bool FilterMessage(Message message)
        {
            if (message.Type == Message.TypeEnum.Note && !NoteToolBarItem.Checked)
                return false;

            // Important messages are governed by the Note button's switch.
            if (message.Type == Message.TypeEnum.Important && !NoteToolBarItem.Checked)
                return false;

            if (message.Type == Message.TypeEnum.Warning && !WarningToolBarItem.Checked)
                return false;

            if (message.Type == Message.TypeEnum.Error && !ErrorToolBarItem.Checked)
                return false;

            // Any type not tested above is always shown.
            return true;
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            Hide();
            // Cancelling keeps the form and its controls alive after the user closes it, so it can
            // be shown again.
            e.Cancel = true; // this cancels the close event.
        }
    }
}
