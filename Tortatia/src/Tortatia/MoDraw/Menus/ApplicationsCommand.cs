/*
 * Builds the Applications menu, enabled through the document-edit permission check, with three
 * entries that each launch a wizard's Start method: golf bags, tires and archive.
 */
using Tortatia.MoDraw.Wizards.Archive;
using Tortatia.MoDraw.Wizards.Golf;
using Tortatia.MoDraw.Wizards.Tire;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class ApplicationsCommand : MenuCommand
{
    public ApplicationsCommand()
    {
        SetTitle("Applications");
        SetEnabled(Tortatia.MoClient.MoClientAccess.CanEditDocument);
        
        Append(new CustomMenuCommand("Golf bags", GolfWizard.Start));
        Append(new CustomMenuCommand("Tires", TireWizard.Start));
        Append(new CustomMenuCommand("Archive", ArchiveWizard.Start));
    }
}
