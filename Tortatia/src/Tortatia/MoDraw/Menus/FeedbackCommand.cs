/*
 * Opens a feedback dialog and, on confirmation, sends the text as a message tagged with the
 * connected user's name and email and the current project's name.
 */
using Core.Feedback;
using static Foundation.Globalization;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class FeedbackCommand : MenuCommand
{
    /// <summary>
    /// Kept for the command's lifetime, so text typed into the dialog stays between openings until
    /// a send succeeds.
    /// </summary>
    private readonly Feedback Feedback = new();

    public FeedbackCommand()
    {
        SetTitle(GetText("Feedback"));
        SetIcon(MoDrawResources.at_sign);
        SetIconText("Feedback");
        SetToolTip(GetText("Feedback"));
    }

    protected override void OnAction()
    {
        if (!Feedback.ShowDialog())
            return;

        string username = MoClientProxy.Instance.ConnectedUser.Fullname;
        string email = MoClientProxy.Instance.ConnectedUser.EMail;

        string subject = "FEEDBACK MODRAW: " + Feedback.Subject;
        // The body holds a From line with name and address, a Project line, a blank line, then the
        // user's text.
        string body = "From: " + username + " <" + email + ">" + "\n";
        body += "Project: " + MoDrawMain.Instance.Project.GetName() + "\n";
        body += "\n";
        body += Feedback.Body;

        if (Utilities.MoDrawSession.MoDrawFeedback(subject, body))
        {
            System.Windows.Forms.MessageBox.Show("Feedback successfully sent", "Feedback", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            Feedback.Clear();
        }
        else
        {
            // On failure the dialog contents are not cleared, so the user can retry without
            // retyping.
            System.Windows.Forms.MessageBox.Show("Unable to send the feedback", "Feedback", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
