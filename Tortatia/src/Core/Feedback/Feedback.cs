/*
 * Holds a feedback subject and body and edits them in a dialog form given this instance.
 * ShowDialog returns true only when the dialog ends with OK.
 */
using System.Windows.Forms;

namespace Core.Feedback
{
    public class Feedback
    {
        public string Subject { get; set; }
        public string Body { get; set; }

        public void Clear()
        {
            Subject = "";
            Body = "";
        }

        public bool ShowDialog()
        {
            Form form = new Form(this);

            if (form.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            return false;
        }
    }
}
