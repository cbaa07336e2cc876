/*
 * Three-click tool for a horizontal or vertical dimension on the current elevation. The first
 * click sets both ends to one point and adds the dimension to the system's ElevationDimensions, so
 * it is drawn while being placed. The mouse then moves the second end, and the third click fixes
 * the text position. After that, the default tool returns, the properties dialog opens, and the
 * dimension is removed from the list and passed to AddElevationAnnotationUndoAction only on OK.
 * Escape leaves the tool and removes the dimension if the first click already added it.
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
    public class ElevationDimensionTool2D : Tool2D
    {
        private readonly Dimension2D _dimension = new Dimension2D();

        private enum ToolPhase
        {
            PlacePointA,
            PlacePointB,
            PlaceText
        }

        private ToolPhase _phase;

        public ElevationDimensionTool2D(Dimension2D.EnumDimension dimensionType)
        {
            Cursor = Cursors.Cross;

            // ElevationViewer passes Horizontal or Vertical here, and the value stays fixed for
            // the life of the tool.
            _dimension.eDimension = dimensionType;
            _dimension.TextHeight = 3.5f;
        }


        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Past the first phase, HandlePlacePointA may already have put the dimension in
                // the annotation list, so it is taken out before leaving.
                if (_phase > ToolPhase.PlacePointA)
                {
                    var systemRef = MoDrawMain.Instance.FormMain.GetElevationSystemRef();
                    if (systemRef != null)
                    {
                        AnnotationsCommand.RemoveElevationDimension(systemRef.Annotations, _dimension);
                    }
                }

                DefaultToolCommand.Instance.Run();
                Viewer.Canvas.Redraw();
            }
        }

        public override void MouseDown(float x, float y, MouseButtons buttons)
        {
            switch (_phase)
            {
                case ToolPhase.PlacePointA:
                    HandlePlacePointA(x, y);
                    break;
                case ToolPhase.PlacePointB:
                    HandlePlacePointB(x, y);
                    break;
                case ToolPhase.PlaceText:
                    HandlePlaceText(x, y);
                    break;
            }

            // Phases run PlacePointA, then PlacePointB, then PlaceText. After the third click the
            // value goes past the named members, so no handler runs.
            _phase++;
        }

        public override void MouseMove(float x, float y, MouseButtons buttons)
        {
            switch (_phase)
            {
                case ToolPhase.PlacePointB:
                    _dimension.PtB.Create(x, y);
                    // The text position is reset to its default on every move, so until the third
                    // click it follows the moving end.
                    _dimension.SetDefaultTextPosition();
                    Viewer.Canvas.Redraw();
                    break;
                case ToolPhase.PlaceText:
                    _dimension.PtText.Create(x, y);
                    Viewer.Canvas.Redraw();
                    break;
            }
        }

        private void HandlePlacePointA(float x, float y)
        {
            _dimension.PtA.Create(x, y);
            // PtB starts on PtA, so the dimension drawn before the first mouse move has zero
            // length.
            _dimension.PtB.Create(x, y);
            var systemRef = MoDrawMain.Instance.FormMain.GetElevationSystemRefGroup()?.GetSystemRef();
            if (systemRef == null)
            {
                return;
            }

            var annotationDimension = new AnnotationDimension()
            {
                Group = GetGroup(),
                Dimension = _dimension
            };
            systemRef.Annotations.ElevationDimensions.Add(annotationDimension);
        }

        private void HandlePlacePointB(float x, float y)
        {
            _dimension.PtB.Create(x, y);
            // Same default text position as in MouseMove, which covers a click made without a
            // prior move.
            _dimension.SetDefaultTextPosition();
        }

        private void HandlePlaceText(float x, float y)
        {
            _dimension.PtText.Create(x, y);
            DefaultToolCommand.Instance.Run();
            // The dialog opens after the default tool has been restored, so the canvas is already
            // back on that tool when the dialog closes.
            var saved = _dimension.ShowProperties() == DialogResult.OK;
            // When no elevation system is found, both dimensions and annotation are null, and the
            // method only redraws.
            var dimensions = MoDrawMain.Instance.FormMain.GetElevationSystemRef()?.Annotations.ElevationDimensions;
            var annotation = dimensions?.FirstOrDefault(annotation => annotation.Dimension == _dimension);
            dimensions?.Remove(annotation);
            if (!saved || annotation == null)
            {
                CanvasEnvironment.Redraw();
                return;
            }

            AddElevationAnnotationUndoAction<AnnotationDimension>.Do(dimensions, annotation);
        }

        private static string GetGroup()
        {
            // Same group label as the comment tool: the current elevation context's name, or an
            // empty string when no system is found.
            return SystemRef.GetCoreSystem<BaseSystem>(MoDrawMain.Instance.FormMain.GetElevationSystemRef())
                ?.GetElevationUtility().CurrentContext.GetName() ?? "";
        }
    }
}
