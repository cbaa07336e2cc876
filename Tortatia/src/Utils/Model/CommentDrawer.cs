/*
 * Draws a Comment primitive onto a 2D graphics target as a circled annotation at its point, with
 * the text offset from that point.
 */
using Foundation.Canvas;
namespace Utils.Model {
    public class CommentDrawer : Drawer {
        /// <summary>
        /// The cast throws InvalidCastException if the primitive passed in is not a Comment.
        /// </summary>
        private Comment Comment {
            get { return (Comment)Primitive; }
        }

        public CommentDrawer( Primitive Primitive )
            : base( Primitive ) {
        }

        /// <summary>
        /// Both anchor points sit on Comment.Point, and the text goes at Point plus PointText: a
        /// point of (100,50) with an offset of (20,-10) puts the text at (120,40). Save and Restore
        /// run even when the comment is hidden, so they stay paired.
        /// </summary>
        public override void Draw( IGraphics2D G ) {
            Comment2D canvasComment = new Comment2D();
            G.Save();
            if ( Comment.Visible.Value ) {
                canvasComment.PtA.Create( Comment.Point.X.Value, Comment.Point.Y.Value );
                canvasComment.PtB.Create( Comment.Point.X.Value, Comment.Point.Y.Value );
                canvasComment.PtText.Create( Comment.Point.X.Value + Comment.PointText.X.Value, Comment.Point.Y.Value + Comment.PointText.Y.Value );
                canvasComment.Text = Comment.Text.Value;
                canvasComment.IsCircled = true;
                G.TextHeight = Comment.TextHeight.Value;
                canvasComment.Draw( G );
            }
            G.Restore();
        }
    }
}
