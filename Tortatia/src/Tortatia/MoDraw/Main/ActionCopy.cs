/*
 * Undo action for copying that holds one static Object2D slot, shared by every instance and every
 * caller.
 */
using System.Windows.Forms;

using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class ActionCopy : UndoAction
    {
        public static Foundation.Canvas.Object2D Object2D;
        
        public override bool DoAction()
        {
            return false;
        }

        public override void Undo()
        {

        }
    }
}
