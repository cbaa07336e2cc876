/*
 * Asks the user to choose one of a system's group shelves in a modal choice window. The default
 * shelf is listed first when hasDefault is set, followed by each custom shelf under its full name.
 * The initial choice is the default, or else the first custom shelf (null if there is none). The
 * result is the chosen shelf, or null when the window is not confirmed.
 */
using System.Linq;
using Foundation.Windows;
using Tortatia.Products.Shared;
using Tortatia.MoDraw.Views.Shared;

namespace Tortatia.MoDraw.Main
{
    public static class GroupShelfSelector
    {

        private const string DefaultTitle = "Select Configuration";
        private const string DefaultMessage = "Please select a configuration : ";


        public static GroupShelf Select(BaseSystem system, bool hasDefault,
            string title = DefaultTitle, string message = DefaultMessage)
        {
            var model = new SelectChoiceViewModel<GroupShelf>
            {
                Title = title,
                Message = message,
            };

            if (hasDefault)
            {
                model.AddItem(system.DefaultGroupShelf, system.DefaultGroupShelf.GetFullName());
            }

            // Add customs
            foreach (GroupShelf gs in system.CustomGroupShelfs)
            {
                model.AddItem(gs, gs.GetFullName());
            }

            model.SelectedValue = hasDefault ? system.DefaultGroupShelf : system.CustomGroupShelfs.FirstOrDefault();

            var success = UIService.OpenWindow(model);

            return success ? model.SelectedValue : null;
        }
    }
}
