/*
 * Builds the main menu from its top-level submenus in display order. The developer and test menus
 * pass an access check as both extra Append arguments; the test menu requires IsReallyDeveloper
 * rather than IsDeveloper.
 */
using Tortatia.MoClient;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class MoDrawMenuCommand : MenuCommand
    {
        public MoDrawMenuCommand()
        {
            Append(new FileCommand());
            Append(new EditCommand());
            Append(new RoomCommand());
            Append(new ProductsCommand());
            Append(new ApplicationsCommand());
            Append(new ObjectCommand());
            Append(new ViewCommand());
            Append(new ToolCommand());
            Append(new ToolDevCommand(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            Append(new TestCommand(), MoClientAccess.IsReallyDeveloper, MoClientAccess.IsReallyDeveloper);
            Append(new HelpCommand());
        }
    }
}
