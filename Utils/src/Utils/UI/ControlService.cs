/*
 * Shrinks a control's client area to just fit its child controls, then repeats the same fit for
 * each parent in turn until it reaches an EditorForm or a control with no parent.
 */
namespace Utils.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ControlService
    {
        /// <summary>
        /// The child is resized before its parent, so the parent's fit uses the child's new size.
        /// </summary>
        public static void ResizeToMinimum(Control Control)
        {
            Control.ClientSize = GetMinimumSize(Control);
            if (Control.Parent != null & !(Control.Parent is EditorForm))
            {
                ResizeToMinimum(Control.Parent);
            }
        }

        /// <summary>
        /// Returns the right and bottom extent of the children plus their smallest left and top
        /// offsets, which leaves the same margin on the far sides as on the near sides; for
        /// example, children spanning Left 8 to 108 and Left 120 to 170 give a width of 170 + 8 =
        /// 178. A control with no children gives 0 by 0.
        /// </summary>
        private static Size GetMinimumSize(Control Control)
        {
            // An empty rectangle at the origin, so the union always includes (0, 0) and its width
            // and height are measured from there.
            Rectangle Result = new Rectangle();
            int OffsetX = 0;
            int OffsetY = 0;
            if (Control.HasChildren)
            {
                OffsetX = Int32.MaxValue;
                OffsetY = Int32.MaxValue;
                foreach (Control Child in Control.Controls)
                {
                    Rectangle ChildRectangle = new Rectangle(Child.Left, Child.Top, Child.Width, Child.Height);
                    OffsetX = Math.Min(OffsetX, ChildRectangle.Left);
                    OffsetY = Math.Min(OffsetY, ChildRectangle.Top);
                    Result = Rectangle.Union(Result, ChildRectangle);
                }
            }
            return new Size(Result.Width + OffsetX, Result.Height + OffsetY);
        }
    }
}
