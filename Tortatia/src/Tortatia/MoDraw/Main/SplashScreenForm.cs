using System.Drawing;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The window shown while MoDraw starts: its name and version.
    /// </summary>
    public class SplashScreenForm : Form
    {
        public SplashScreenForm()
        {
            // Borderless and off the taskbar. Reads MoDrawMain.Instance.Version, so Instance must
            // exist before this form is built.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(400, 160);
            BackColor = Color.White;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Font = new Font("Tahoma", 20, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "MoDraw " + MoDrawMain.Instance.Version,
            });
        }
    }
}
