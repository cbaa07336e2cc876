/*
 * Turns a MoDraw command into a menu entry. The title is copied when the entry is built, a title
 * of "-" produces a separator instead of an item, and running the entry calls the command's
 * OnAction.
 */
using Utils.UI;

namespace Tortatia.Products.Shared
{
    public class ExtensionMenuCommand : MenuCommand
    {
        private readonly global::MoDraw.Command Command;

        public ExtensionMenuCommand(global::MoDraw.Command command)
        {
            this.Command = command;
            SetTitle(Command.Title);
        }

        public override System.Windows.Forms.ToolStripItem GetToolStripButton()
        {
            // The "-" title check comes first, so separator commands never reach the base item
            // creation.
            if (Command.Title == "-")
            {
                return new System.Windows.Forms.ToolStripSeparator();
            }

            return base.GetToolStripItem();
        }

        public override System.Windows.Forms.ToolStripItem GetToolStripItem()
        {
            if (Command.Title == "-")
            {
                return new System.Windows.Forms.ToolStripSeparator();
            }

            return base.GetToolStripItem();
        }

        protected override void OnAction()
        {
            Command.OnAction();
            return;
        }
    }
}
