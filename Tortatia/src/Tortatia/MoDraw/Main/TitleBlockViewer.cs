/*
 * Draws a title block and legend. Each draw refreshes the shared Infos record from the current
 * user, project and output pages. It passes the record to the add-in that builds the title block
 * drawing, then draws the legend scaled down below it. The parameterless Draw sets a placeholder
 * title first. ZoomFit frames an 11 by 1.4 area, so the canvas shows the whole strip.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;
using Utils.Core;
using Utils.Drawing2D;
using Utils.Geometry;
using System.Drawing;
using Tortatia.AddIns.MoDraw;

namespace Tortatia.MoDraw.Main
{
    public class TitleBlockViewer : Viewer
    {
        public TitleBlockInfos Infos = new TitleBlockInfos();

        public TitleBlockViewer()
        {
            MainObject = new Object2D();
        }

        public void Draw(IGraphics2D G, float X, float Y)
        {
            {
                // Every draw overwrites these fields; Title, Room and Comment keep whatever a
                // caller last set.
                Infos.Dealer = MoClientProxy.Instance.CurrentUser.User;
                Infos.DealerShip = MoClientProxy.Instance.CurrentUser.Group;
                Infos.Project = MoDrawMain.Instance.Project.GetDisplayName();
                Infos.Revision = "";
                Infos.ModifiedDate = MoDrawMain.Instance.Project.DateModified.Value.ToString("yyyy-MM-dd");
                Infos.ExpirationDate = MoDrawMain.Instance.Project.GetExpirationDate().ToString("yyyy-MM-dd");
                // The page index is zero-based, so 1 is added for display: index 0 shows as page 1
                // of PageCount.
                Infos.CurrentPage = MoDrawMain.Instance.Output.Pages.CurrentPageIndex() + 1;
                Infos.PageCount = MoDrawMain.Instance.Output.Pages.Pages.Count;
                // Client and address text go through CreateMultiLine with 26 as the second
                // argument before the title block is built from them.
                Infos.Client = StringService.CreateMultiLine(MoDrawMain.Instance.Project.Client, 26);
                Infos.Address = StringService.CreateMultiLine(MoDrawMain.Instance.Project.GetAddress(), 26);
                DrawingCommand.Draw(G, MoDrawAddIns.Instance.CreateTitleBlock(Infos));

                // The legend is drawn after the title block, at a Y offset of 0.24.
                DrawLegend(G, 0f, 0.24f);
            }
        }

        public override void Draw(IGraphics2D G)
        {
            {
                Infos.Title = "<Unknown>";
                Draw(G, 0f, 0f);
            }
        }

        public override void ZoomFit()
        {
            // The fixed 11 by 1.4 rectangle matches the title block strip, and IncreaseRect with 1
            // adds a margin around it.
            Canvas.ViewArea = GeometryService.IncreaseRect(new RectangleF(0f, 0f, 11f, 1.4f), 1f);
        }

        private void DrawLegend(IGraphics2D G, float X, float Y)
        {
            {
                // The matrix moves to (X, Y) and scales uniformly by 0.47666. Save and Restore
                // keep this transform from affecting later drawing on G.
                Matrix3x3 matrix = new Matrix3x3();
                matrix.Translate(X, Y);
                matrix.Scale(0.47666F, 0.47666F);
                G.Save();
                G.MultipleMatrix(matrix);

                MoDrawLegend.Instance.Draw(G, 0f, 0f);
                G.Restore();
            }
        }
    }
}
