/*
 * Undoable addition of one annotation of any type T to a GenericCollection. Do builds the action
 * and hands it to UndoRedoService. DoAction adds the instance and Undo removes the same one, and
 * each then redraws the canvas twice.
 */
using Foundation.Canvas;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class AddElevationAnnotationUndoAction<T> : UndoAction
    {
        /// <summary>
        /// The caller's own collection, not a copy.
        /// </summary>
        private readonly GenericCollection<T> Collection;
        private readonly T Annotation;

        public AddElevationAnnotationUndoAction(GenericCollection<T> collection,
                                                T annotation)
        {
            Collection = collection;
            Annotation = annotation;
        }

        public static void Do(GenericCollection<T> collection, T annotation)
        {
            UndoRedoService.Instance.DoAction(
                new AddElevationAnnotationUndoAction<T>(collection, annotation));
        }

        public override bool DoAction()
        {
            Collection.Add(Annotation);
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
            return true;
        }

        public override void Undo()
        {
            Collection.Remove(Annotation);
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
        }
    }
}
