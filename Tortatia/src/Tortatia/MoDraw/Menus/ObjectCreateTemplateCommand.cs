/*
 * Saves the selected system as a named template. The command asks for a name, takes the selected
 * system's SystemTortatia and calls BeforeSave on it. It then serialises the system with
 * MoDrawSerializer and hands the data to MoClientProxy.SaveTemplate. It is enabled only with edit
 * rights and a selected system.
 */
using System;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus;

public class ObjectCreateTemplateCommand : Utils.UI.MenuCommand
{
    public ObjectCreateTemplateCommand()
    {
        SetTitle(Foundation.Globalization.GetText("MoDrawForm.Object.CreateTemplate"));

        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
    }

    protected override void OnAction()
    {
        var name = Utils.UI.InputForm.Show("Template", "Name :");
        // A null result from the input form ends the command before any system lookup or error
        // message.
        if (name is null) return;
        
        var system = MoDrawMain.Instance.GetSelectedSystem()?.SystemTortatia;

        if (system == null)
        {
            UIService.ShowError("No system selected", "Error");
            return;
        }

        // BeforeSave must run before SaveToData so the serialised data includes what BeforeSave
        // prepares.
        system.BeforeSave();

        var data = MoDrawSerializer.Instance.SaveToData(system);
        MoClientProxy.Instance.SaveTemplate(name, data);
    }

    private static bool CheckEnabled() => MoDrawMain.Instance.GetSelectedSystem() != null;
}
