/*
 * Toggles the Swap flag on each selected carriage of the current GenericSystem in one undoable
 * edit, then redraws. It does not go through selected rows as delete does. Instead it walks
 * GetAllCarriages and filters each carriage by IsSelected.
 */
using Foundation;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus;

public class ObjectCarriageSwapCommand : Utils.UI.MenuCommand
{
    public ObjectCarriageSwapCommand()
    {
        SetTitle(Globalization.GetText("Swap"));
        SetEnabled(MoClient.MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        var systemRef = Tortatia.MoDraw.Main.MoDrawMain.Instance.GetSelectedSystem();
        var system = Tortatia.MoDraw.Main.MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
        if (system is null) return;

        Tortatia.MoDraw.Main.EditObjectUndoAction.Do(systemRef, () =>
                                                              {
                                                                  // Each selected carriage flips on its own: a
                                                                  // carriage with Swap false becomes true and one
                                                                  // already true becomes false, so a mixed selection
                                                                  // stays mixed.
                                                                  foreach (var carriage in system.GetAllCarriages())
                                                                  {
                                                                      if (carriage.IsSelected)
                                                                      {
                                                                          carriage.Swap = !carriage.Swap;
                                                                      }
                                                                  }

                                                                  // The lambda returns true even when no carriage was
                                                                  // selected and nothing changed.
                                                                  return true;
                                                              });

        Tortatia.MoDraw.Main.MoDrawMain.Instance.Redraw();
    }
}
