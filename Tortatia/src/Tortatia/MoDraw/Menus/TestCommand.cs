/*
 * Builds the Tests submenu: seven commands that each call a TestProducts method, split into three
 * groups by two bar breaks, each appended with the MoClientAccess.IsReallyDeveloper check.
 */
using Utils.UI;
using Tortatia.MoClient;
using Tortatia.MoDraw.Tests;

namespace Tortatia.MoDraw.Menus
{
    public class TestCommand : MenuCommand
    {
        public TestCommand()
        {
            SetTitle("Tests");
            // Each CustomMenuCommand pairs a fixed, untranslated title with the method it runs.
            Append(new CustomMenuCommand("Save a test", TestProducts.SaveTest), MoClientAccess.IsReallyDeveloper);
            Append(new CustomMenuCommand("Open a test", TestProducts.OpenTest), MoClientAccess.IsReallyDeveloper);
            AppendBarBreak();
            Append(new CustomMenuCommand("Generate materials ", TestProducts.Generate), MoClientAccess.IsReallyDeveloper);
            Append(new CustomMenuCommand("Mark test as valid", TestProducts.ValidTest), MoClientAccess.IsReallyDeveloper);
            Append(new CustomMenuCommand("Test if valid", TestProducts.Test), MoClientAccess.IsReallyDeveloper);
            Append(new CustomMenuCommand("Report current test", TestProducts.ReportCurrentTest), MoClientAccess.IsReallyDeveloper);
            AppendBarBreak();
            Append(new CustomMenuCommand("Test All", TestProducts.TestAll), MoClientAccess.IsReallyDeveloper);
        }
    }
}
