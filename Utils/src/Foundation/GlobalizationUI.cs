/*
 * Translates the visible text of a Windows Forms control tree in place through
 * Globalization.GetText. Translate walks a control and all its descendants. Plain controls get
 * their Text translated, grids and list views their column headers, and tool strips their items,
 * including drop-down and menu items. Each translated control is recorded in a static list, so
 * later calls skip it unless forced.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Foundation;

namespace Foundation
{
    public class GlobalizationUI
    {
        /// <summary>
        /// Text is replaced in place, so translating a control twice would look up its translated
        /// text instead of its source text; this list prevents that.
        /// </summary>
        private static readonly List<Control> Translated = new List<Control>();

        public static void Translate(Control control)
        {
            Translate(control, false);
        }
        public static void Translate(Control control, bool force)
        {
            // Translates when the control is not yet recorded or when force is set; children are
            // visited either way and make the same check themselves.
            if (!Translated.Contains(control) | force)
            {
                TranslateDefault(control);
                // Each typed overload returns at once when the cast gives null, so only the one
                // matching the control's type does any work.
                Translate(control as DataGridView);
                Translate(control as ListView);
                Translate(control as ToolStrip);
                if (!Translated.Contains(control))
                    Translated.Add(control);
            }
            foreach (var item in control.Controls)
            {
                Translate((Control) item, force);
            }
        }
    
        static void Translate(DataGridView view)
        {
            if (view == null) return;
            foreach (DataGridViewColumn item in view.Columns)
            {
                item.HeaderText = Globalization.GetText(item.HeaderText);
            }
        }

        static void Translate(ListView view)
        {
            if (view == null) return;
            foreach (ColumnHeader item in view.Columns)
            {
                item.Text = Globalization.GetText(item.Text);
            }
        }

        static void Translate(ToolStrip toolstrip)
        {
            if (toolstrip == null) return;
            foreach (ToolStripItem item in toolstrip.Items)
            {
                Translate(item);
            }
        }

        static void Translate(ToolStripItem item)
        {
            item.Text = Globalization.GetText(item.Text);
            // The comparison uses the already translated Text, so a tooltip equal to the new text
            // is left alone rather than looked up again.
            if (item.Text != item.ToolTipText)
            {
                item.ToolTipText = Globalization.GetText(item.ToolTipText);
            }
            Translate(item as ToolStripDropDownButton);
            var menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                foreach (ToolStripItem subitem in menuItem.DropDownItems)
                {
                    Translate(subitem);
                }
            }
        }

        static void Translate(ToolStripDropDownButton item)
        {
            if (item == null) return;
            foreach (ToolStripItem subitem in item.DropDownItems)
            {
                Translate(subitem);
            }
        }

        static void TranslateDefault(Control control)
        {
            // These types show their text in columns or items, which the typed overloads handle.
            if (control is DataGridView) return;
            if (control is ListView) return;
            if (control is ToolStrip) return;
            control.Text = Globalization.GetText(control.Text);
        }
    }
}
