/*
 * Two-click tool that places a comment on the current elevation. The first click sets the anchor
 * and immediately adds the comment to the system's ElevationComments, so it is drawn while the
 * text position follows the mouse. The second click fixes the text, switches back to the default
 * tool and opens the properties dialog. The comment is then taken out of the list; on OK it is
 * passed to AddElevationAnnotationUndoAction, and on cancel it stays out.
 */
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Menus;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class ElevationCommentTool2D : Tool2D
    {
        /// <summary>
        /// One object per tool instance; the annotation added on the first click refers to this
        /// same Comment2D, which later lets HandlePlaceText find it.
        /// </summary>
        private readonly Comment2D _comment = new Comment2D();

        private enum ToolPhase
        {
            PlaceAnchor,
            PlaceText
        }

        private ToolPhase _phase;

        public ElevationCommentTool2D()
        {
            Cursor = Cursors.Cross;

            _comment.Text = Globalization.GetText("Message.NewComment");
            _comment.HorzAlign = TextAlign.Center;
            _comment.VertAlign = TextAlign.Center;
            _comment.TextHeight = 3.5f;
        }

        public override void MouseDown(float x, float y, MouseButtons buttons)
        {
            switch (_phase)
            {
                case ToolPhase.PlaceAnchor:
                    HandlePlaceAnchor(x, y);
                    break;
                case ToolPhase.PlaceText:
                    HandlePlaceText(x, y);
                    break;
            }

            // The phase advances after every click. After PlaceText, the value moves past the
            // named phases, so later clicks match no case.
            _phase++;
        }

        public override void MouseMove(float x, float y, MouseButtons buttons)
        {
            if (_phase == ToolPhase.PlaceText)
            {
                // Only the text point follows the mouse; the anchor stays where the first click
                // put it.
                _comment.PtText.Create(x, y);
                Viewer.Canvas.Redraw();
            }
        }

        private void HandlePlaceAnchor(float x, float y)
        {
            _comment.PtA.Create(x, y);
            _comment.PtB.Create(x, y);
            var systemRef = MoDrawMain.Instance.FormMain.GetElevationSystemRefGroup()?.GetSystemRef();
            if (systemRef == null)
            {
                // Without an elevation system, the points are set but no annotation is added, so
                // HandlePlaceText later finds nothing to save.
                return;
            }

            var annotationComment = new AnnotationComment()
            {
                Group = GetGroup(),
                Comment = _comment
            };
            systemRef.Annotations.ElevationComments.Add(annotationComment);
        }

        private void HandlePlaceText(float x, float y)
        {
            _comment.PtText.Create(x, y);
            DefaultToolCommand.Instance.Run();
            var systemRef = MoDrawMain.Instance.FormMain.GetElevationSystemRef();
            if (systemRef == null)
            {
                CanvasEnvironment.Redraw();
                return;
            }

            var saved = _comment.ShowProperties() == DialogResult.OK;
            var comments = systemRef.Annotations.ElevationComments;
            var annotation = comments.FirstOrDefault(annotation => annotation.Comment == _comment);
            // The annotation is removed whether or not the dialog was accepted, so a cancelled
            // comment disappears from the elevation.
            comments.Remove(annotation);
            if (!saved || annotation == null)
            {
                CanvasEnvironment.Redraw();
                return;
            }

            AddElevationAnnotationUndoAction<AnnotationComment>.Do(comments, annotation);
        }

        private static string GetGroup()
        {
            // The group label is the name of the core system's current elevation context, or an
            // empty string when no system is found.
            return SystemRef.GetCoreSystem<BaseSystem>(MoDrawMain.Instance.FormMain.GetElevationSystemRef())
                ?.GetElevationUtility().CurrentContext.GetName() ?? "";
        }
    }
}
