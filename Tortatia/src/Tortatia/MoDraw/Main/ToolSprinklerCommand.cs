/*
 * Menu command that opens the sprinkler form on the current project's sprinkler data and then
 * redraws the drawing, so the edits show.
 */
using Utils.UI;
using Tortatia.Products.Shared;
using Foundation;

namespace Tortatia.MoDraw.Main
{
    public class ToolSprinklerCommand : MenuCommand
    {
        public ToolSprinklerCommand() : base()
        {
            SetTitle(Globalization.GetText("Sprinkler ..."));
        }

        protected override void OnAction()
        {
            SprinklerForm.Show(MoDrawMain.Instance.Project.Sprinkler);
            // The redraw runs after Show returns.
            MoDrawMain.Instance.Redraw();
        }
    }
}
