/*
 * Picture forwards an image, visibility, enabled state and minimum size to a platform handler
 * created through Platform.Instance; it has no events and no state of its own.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class Picture : Control, Picture.IPicture
    {
        internal IPicture Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override System.Drawing.Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        public Image Image { get => Handler.Image; set => Handler.Image = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }

        /// <summary>
        /// Platform.Instance must be assigned before this runs.
        /// </summary>
        public Picture()
        {
            Handler = Platform.Instance.CreateHandler<IPicture>();
        }

        internal interface IPicture : IControl
        {
            Image Image { get; set; }
        }
    }
}
