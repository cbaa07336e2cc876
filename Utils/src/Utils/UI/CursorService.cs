/*
 * Swaps the mouse cursor for a section of work and restores the previous one afterwards, using a
 * stack so nested sections unwind in order.
 */
namespace Utils.UI
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CursorService
    {
        public static void Enter(Cursor newCursor)
        {
            Cursors.Push(Cursor.Current);
            Cursor.Current = newCursor;
        }

        /// <summary>
        /// Each call must follow a matching Enter; Stack.Pop throws InvalidOperationException on an
        /// empty stack.
        /// </summary>
        public static void Leave()
        {
            Cursor.Current = Cursors.Pop();
        }

        private static readonly Stack<Cursor> Cursors = new Stack<Cursor>();
    }
}
