/*
 * Builds the Room menu: the shared template-based room creation command first, then the localized
 * title, then properties, wall height and rotate commands in display order.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class RoomCommand : MenuCommand
    {
        public RoomCommand()
        {
            Append(RoomCreateFromTemplateCommand.Instance);

            SetTitle(Foundation.Globalization.GetText("MoDrawForm.Room"));
            Append(new RoomPropertiesCommand());

            Append(new RoomWallHeightCommand());
            Append(new Main.RoomRotateCommand());
        }
    }
}
