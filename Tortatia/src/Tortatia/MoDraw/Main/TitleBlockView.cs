using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The title block page: a canvas drawing the title block of the project.
    /// </summary>
    public class TitleBlockView : UserControl
    {
        public Canvas2D canvas;

        public TitleBlockView()
        {
            canvas = new Canvas2D { Dock = DockStyle.Fill };
            Controls.Add(canvas);
        }

        public void Initialize()
        {
            canvas.SetViewer(new TitleBlockViewer());
        }
    }
}
