/*
 * Two-click tool for placing a comment. The first click puts both anchor points at the click and
 * adds the comment to the current room's Comments, where it draws as a preview. Mouse moves then
 * drag the text point. The second click fixes the text point, returns to the default tool and
 * opens the comment's properties. On OK the preview is removed and the comment is added again
 * through MoDrawMain.AddObject; on cancel it is only removed.
 */
using System.Windows.Forms;

using Foundation.Canvas;


using Tortatia.MoDraw.Menus;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class CommentTool2D : Tool2D
    {
        /// <summary>
        /// Clicks so far: 0 before the first, 1 while the text is placed; later clicks match no
        /// case.
        /// </summary>
        public int Phase;
        public Comment2D Comment = new Comment2D();

        public CommentTool2D()
            : base()
        {
            Cursor = Cursors.Cross;
            Comment.Text = Foundation.Globalization.GetText("Message.NewComment");
            Comment.HorzAlign = TextAlign.Center;
            Comment.VertAlign = TextAlign.Center;
            // Tags the comment with the view that is active when the tool is created.
            Comment.ViewID = (int)RoomView.Current;
        }

        public override void MouseDown(float X, float Y, MouseButtons Buttons)
        {
            switch (Phase)
            {
                case 0:
                    Comment.PtA.Create(X, Y);
                    Comment.PtB.Create(X, Y);
                    Room currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
                    currentRoom.Comments.Add(Comment);
                    break;
                case 1:
                    Comment.PtText.Create(X, Y);
                    DefaultToolCommand.Instance.Run();
                    if (Comment.ShowProperties() == DialogResult.OK)
                    {
                        currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
                        currentRoom.Remove(Comment);
                        MoDrawMain.Instance.AddObject(Comment);
                    }
                    else
                    {
                        currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
                        currentRoom.Remove(Comment);
                        MoDrawMain.Instance.Redraw();
                    }

                    break;
            }
            Phase++;
        }

        public override void MouseMove(float X, float Y, MouseButtons Buttons)
        {
            if (Phase == 1)
            {
                Comment.PtText.Create(X, Y);
                Viewer.Canvas.Redraw();
            }
        }

        public override void MouseUp(float X, float Y, MouseButtons Buttons)
        {

        }
    }
}
