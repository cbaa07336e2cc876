/*
 * Removes an annotation from a collection as an undoable step and adds it back on undo, redrawing
 * the canvas both ways. Do is the entry point: it hands a new action to the undo service instead
 * of removing the annotation directly.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class RemoveElevationAnnotationUndoAction<T> : UndoAction
    {
        private readonly GenericCollection<T> Collection;
        /// <summary>
        /// The same object reference is kept, so Undo adds back the exact annotation that was
        /// removed.
        /// </summary>
        private readonly T Annotation;

        public RemoveElevationAnnotationUndoAction(GenericCollection<T> collection, T annotation)
        {
            Collection = collection;
            Annotation = annotation;
        }

        public static void Do(GenericCollection<T> collection, T annotation)
        {
            UndoRedoService.Instance.DoAction(new RemoveElevationAnnotationUndoAction<T>(collection, annotation));
        }

        #region UndoAction

        public override bool DoAction()
        {
            Collection.Remove(Annotation);
            CanvasEnvironment.Redraw(false);
            CanvasEnvironment.Redraw(false);
            return true;
        }

        public override void Undo()
        {
            Collection.Add(Annotation);
            CanvasEnvironment.Redraw(false);
            CanvasEnvironment.Redraw(false);
        }

        #endregion UndoAction
    }
}
