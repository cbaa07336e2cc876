/*
 * Deletes every selected carriage in every selected row of the current GenericSystem and removes
 * rows left with no carriages. All of this runs in one EditObjectUndoAction.Do edit. After the
 * removals the system and its zone are re-initialised, and the view is redrawn. The command is
 * enabled only when the document can be edited.
 */
using System;
using System.Collections.Generic;
using Foundation;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus;

public class ObjectCarriageDeleteCommand : Utils.UI.MenuCommand
{
    public ObjectCarriageDeleteCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage.Delete"));
        SetEnabled(MoClient.MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        var systemRef = Main.MoDrawMain.Instance.GetSelectedSystem();
        var system = Main.MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
        // When the core system is not found, the command stops before the undo step and before the
        // redraw.
        if (system is null) return;

        Main.EditObjectUndoAction.Do(systemRef, () =>
                                                {
                                                    foreach (var row in system.ManagerRows
                                                                              .GetSelectedRows())
                                                    {
                                                        foreach (var carriage in row
                                                                     .GetSelectedCarriages())
                                                        {
                                                            row.Carriages.Remove(carriage);
                                                        }

                                                        // A row becomes empty only when all its carriages
                                                        // were selected. For example, a row with 2
                                                        // carriages, both selected, drops to 0 and is
                                                        // removed from the system's rows. A row with 3
                                                        // carriages, 1 of them selected, stays with 2.
                                                        if (row.Carriages.Count == 0)
                                                        {
                                                            system.GetRows().Remove(row);
                                                        }
                                                    }

                                                    // Both initialisations run once, after all rows are
                                                    // processed, so they see the final set of rows and
                                                    // carriages.
                                                    system.Initialize();
                                                    system.InitializeZone();
                                                    return true;
                                                });
                                                
        Main.MoDrawMain.Instance.Redraw();
    }
}
