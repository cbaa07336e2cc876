/*
 * Abstract base of every control facade: it declares visibility, enabled state and minimum size,
 * and IControl is the handler contract each specific handler interface extends.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public abstract class Control : Control.IControl
    {
        public abstract bool Visible { get; set; }
        public abstract bool Enabled { get; set; }
        public abstract Size MinimumSize { get; set; }

        internal interface IControl
        {
            bool Visible { get; set; }
            bool Enabled { get; set; }
            Size MinimumSize { get; set; }
        }
    }
}
