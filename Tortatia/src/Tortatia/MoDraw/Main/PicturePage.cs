/*
 * Prints the project content's image, auto-cropped, as a page named 3D VIEW.
 */
namespace Tortatia.MoDraw.Main;

using Foundation.Canvas;
using Utils.Core;
using Utils.Geometry;

public class PicturePage : GenericPage
{
    protected readonly ProjectContent Content;

    public PicturePage(ProjectContent content)
    {
        Content = content;
    }

    public override string GetName()
    {
        return "3D VIEW";
    }

    public override void Print(IGraphics2D drawer, Matrix3x3 matrix, System.Drawing.Rectangle margins, bool showExtra, bool adjust)
    {
        var image = Utility.AutoCropImage(Content.GetImage());
        // With showExtra, the page layout is drawn first. The matrix is then fitted to the inner
        // margins around the image rectangle, enlarged by 5% of its longer side; an 800×600 image
        // gives a border of 40.
        if (showExtra)
        {
            var imageRect = new System.Drawing.RectangleF(0, 0, image.Width, image.Height);
            var border = MathService.Max(imageRect.Width, imageRect.Height) * 0.05f;
            imageRect = GeometryService.IncreaseRect(imageRect, border);
            PrintLayout(drawer, matrix, margins, "Picture", string.Empty, false);
            ConfigMatrix(matrix, GetInnerMargins(margins), imageRect);
        }
        // Save and Restore keep the page matrix from leaking into later drawing.
        drawer.Save();
        drawer.MultipleMatrix(matrix);
        drawer.SetOriginMatrix();
        drawer.DrawPicture(image, 0, 0, image.Width, image.Height);
        drawer.Restore();
        EndRoom();
    }

    protected override string GetRoomName()
    {
        // A null room name becomes an empty string.
        return Content.RoomName ?? string.Empty;
    }
}
