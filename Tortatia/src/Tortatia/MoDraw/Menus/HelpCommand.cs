/*
 * Builds the Help menu: a documentation entry, two 3D entries and a date/time entry, with bar
 * breaks between them. The 3D entries find the main form's 3D canvas and either open its settings
 * form or, after the user confirms, send a report built from it through the session feedback call
 * and show the outcome in a message box. If sending throws, the error is shown and a second
 * feedback message with the exception's message and stack trace is sent. The date/time entry shows
 * the computer clock next to the program clock and the offset when known.
 */
using System;
using Tortatia.MoClient;
using Tortatia.Utilities;
using Utils.Core;
using Utils.UI;
using Tortatia.MoDraw.Main;
using Foundation;
using Foundation.Windows;
using Foundation.Platform;

namespace Tortatia.MoDraw.Menus
{
    public class HelpCommand : MenuCommand
    {
        public HelpCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Help"));

            Append(new HelpDocumentationCommand());
            AppendBarBreak();
            // The two 3D titles are literal strings, unlike the localized titles around them.
            Append(new CustomMenuCommand("Setting 3D", Setting3D));
            AppendBarBreak();
            Append(new CustomMenuCommand("Send 3D Report", Send3DReport));
            AppendBarBreak();
            Append(new CustomMenuCommand(Globalization.GetText("MoDrawForm.Help.DateTime"), ShowDateTime));
        }

        private static void ShowDateTime()
        {
            // Both readings go into localized templates so the user can compare them, and the
            // offset or not-synchronized note follows after a blank line.
            string now = string.Format(Globalization.GetText("MoDrawForm.Help.DateTime.Computer"), Clock.ComputerNow);
            string moDrawTime = string.Format(Globalization.GetText("MoDrawForm.Help.DateTime.MoDraw"), Clock.Now);
            // A null offset means the clock was never synchronized with the server.
            TimeSpan? offset = Clock.Offset;
            string message = !offset.HasValue ? Globalization.GetText("MoDrawForm.Help.DateTime.NotSynchronized") : string.Format(Globalization.GetText("MoDrawForm.Help.DateTime.Offset"), offset);

            UIService.ShowInformation(now + "\n" + moDrawTime + "\n\n" + message, Globalization.GetText("MoDrawForm.Help.DateTime"));
        }

        private void Setting3D()
        {
            // The menu items do nothing when no 3D canvas exists.
            ICanvas3D canvas3D = MoDrawMain.Instance?.FormMain?.GetCanvas3D();
            if (canvas3D == null)
            {
                return;
            }

            Canvas3DConfigForm.Show(canvas3D);
        }

        private void Send3DReport()
        {
            // The null-conditional chain turns a missing main instance or form into the same
            // silent return as a missing canvas.
            ICanvas3D canvas3D = MoDrawMain.Instance?.FormMain?.GetCanvas3D();
            if (canvas3D == null)
            {
                return;
            }

            // The user must confirm before hardware details are sent.
            if (System.Windows.Forms.MessageBox.Show("This will send your 3D configuration and hardware information (graphics cards, processor, OS) to Tortatia support.\n\nDo you want to continue?", "Send 3D Report", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            try
            {
                // The connected user is read inside the try, so a failure there is also shown and
                // reported instead of escaping the menu handler.
                string userName = MoClientProxy.Instance.ConnectedUser.Fullname;
                string userEmail = MoClientProxy.Instance.ConnectedUser.EMail;
                string subject = "3D REPORT MODRAW: " + userName;
                // The body is the sender line, a blank line, and then the text that BuildReport
                // produces for this canvas.
                string description = $"From: {userName} <{userEmail}>" + "\n\n" + Canvas3DConfigForm.BuildReport(canvas3D);

                // A false return means the send was refused, while exceptions are shown and then
                // reported separately.
                bool sent = MoDrawSession.MoDrawFeedback(subject, description);
                if (sent)
                {
                    System.Windows.Forms.MessageBox.Show("3D report successfully sent", "3D Report", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Unable to send the 3D report", "3D Report", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("An error occurred while sending the 3D report:\n\n" + ex.Message, "3D Report", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                // MessageBox.Show blocks, so this report is sent only after the user closes the
                // error dialog.
                ReportException(ex);
            }
        }

        /// <summary>
        /// Best-effort error report; any failure here is swallowed so it cannot stack up more
        /// dialogs.
        /// </summary>
        private static void ReportException(Exception ex)
        {
            try
            {
                string userName = MoClientProxy.Instance.ConnectedUser.Fullname;
                string userEmail = MoClientProxy.Instance.ConnectedUser.EMail;
                string user = $"From: {userName} <{userEmail}>";
                string subject = "3D REPORT ERROR MODRAW";
                string description = user + "\n\n" + "Message: " + ex.Message + "\n\n" + "StackTrace:\n" + ex.StackTrace;

                // The send result is ignored, since nothing further is shown either way.
                MoDrawSession.MoDrawFeedback(subject, description);
            }
            catch (Exception)
            {
            }
        }
    }
}
