/*
 * Menu item that sets the selected carriage's closed side to Right as a custom value. It also
 * shows a check mark when that custom value is already Right. The action looks up the carriage
 * through ObjectCarriageCommand.GetSelectedCarriage and makes the change inside
 * EditObjectUndoAction.Do. It then redraws. The checked state comes from the CheckChecked delegate
 * handed to SetChecked.
 */
using System;
using Foundation;

namespace Tortatia.MoDraw.Menus;

public class ObjectCarriageClosingSideRightCommand : Utils.UI.MenuCommand
{
    public ObjectCarriageClosingSideRightCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage.ClosingSide.Right"));
        SetChecked(CheckChecked);
    }

    protected override void OnAction()
    {
        var systemRef = Main.MoDrawMain.Instance.GetSelectedSystem();

        var carriage = ObjectCarriageCommand.GetSelectedCarriage();
        // With no carriage selected, nothing is edited and no redraw happens.
        if (carriage is null) return;

        // The lambda sets the custom value and then returns true.
        Main.EditObjectUndoAction.Do(systemRef, () =>
                                                {
                                                    carriage.SFClosedSide.SetCustomValue(Products.Shared.ClosingSide.Side.Right);
                                                    return true;
                                                });
        
        Main.MoDrawMain.Instance.Redraw();
    }

    private static bool CheckChecked()
    {
        if (ObjectCarriageCommand.GetSelectedCarriage() is null) return false;
        // A closed side that is not custom counts as unchecked even if its value is Right, so the
        // mark appears only for an explicit override.
        if (ObjectCarriageCommand.GetSelectedCarriage().SFClosedSide.Custom == false) return false;
        return ObjectCarriageCommand.GetSelectedCarriage().SFClosedSide.Value == Products.Shared.ClosingSide.Side.Right;
    }
}
