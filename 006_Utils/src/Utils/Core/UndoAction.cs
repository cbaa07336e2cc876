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
    }
}
