/*
 * Rebuilds a tool strip from a menu command: it empties the strip and then adds one button per
 * child command, in the order returned.
 */
using System.Windows.Forms;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public class ToolBarUtility
    {
        public static void Initialize(ToolStrip toolStrip, MenuCommand menuCommand)
        {
            toolStrip.Items.Clear();
            foreach (var item in menuCommand.GetCommands())
            {
                toolStrip.Items.Add(item.GetToolStripButton());
            }
        }
    }
}
