using System;


namespace MoDraw
{
    /// <summary>
    /// The produt command.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// The command title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The command action.
        /// </summary>
        public event ActionHandler Action;
        /// <summary>
        /// Parameterless callback run when the command is chosen.
        /// </summary>
        public delegate void ActionHandler();

        /// <summary>
        /// Creates the command.
        /// </summary>
        public Command(string title, ActionHandler action)
        {
            Title = title;
            // Assigning rather than adding replaces any earlier subscribers with the given action.
            Action = action;
        }

        /// <summary>
        /// Gets invoked then the action is invoked.
        /// </summary>
        public void OnAction()
        {
            // A null action makes this a no-op.
            Action?.Invoke();
        }
    }
}
