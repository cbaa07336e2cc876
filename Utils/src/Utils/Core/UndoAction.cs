namespace Utils.Core
{
    public abstract class UndoAction
    {
        public abstract bool DoAction();
        public abstract void Undo();
        /// <summary>
        /// Redo repeats DoAction and ignores its result unless overridden.
        /// </summary>
        public virtual void Redo() => DoAction();
        /// <summary>
        /// False for a step that only changes the view, which leaves the redo stack as it is.
        /// </summary>
        public virtual bool ChangesDocument => true;
    }
}
