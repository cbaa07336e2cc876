/*
 * Builds the Carriage submenu: delete, then closing side, then swap, then properties, with
 * separators between the groups. The submenu is visible only when MoDrawMain reports the
 * "SHOW_CARRIAGE" feature. The static GetSelectedCarriage is the lookup the sibling carriage
 * commands use to find the carriage they act on.
 */
using Foundation;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus;

public class ObjectCarriageCommand : Utils.UI.MenuCommand
{
    /// <summary>
    /// Only the separator and the delete command are kept as fields; the other children are
    /// appended without a reference.
    /// </summary>
    private readonly Utils.UI.BarBreakCommand _barBreak;
    private readonly ObjectCarriageDeleteCommand _deleteCommand;

    public ObjectCarriageCommand()
    {
        _barBreak = new Utils.UI.BarBreakCommand();
        _deleteCommand = new ObjectCarriageDeleteCommand();

        SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage"));
        SetVisible(CheckVisible);

        Append(_deleteCommand);
        Append(_barBreak);

        Append(new ObjectCarriageClosingSideCommand());
        
        AppendBarBreak();
        
        Append(new ObjectCarriageSwapCommand());
           
        AppendBarBreak();
        Append(new ObjectCarriagePropertiesCommand());
    }
    /// <summary>
    /// Returns null when GetCoreSystem&lt;GenericSystem&gt; returns null; otherwise it asks that
    /// system's row manager for its selected carriage.
    /// </summary>
    public static Carriage? GetSelectedCarriage()
        => Main.MoDrawMain.Instance.GetCoreSystem<GenericSystem>()?.ManagerRows.GetSelectedCarriage();

    private static bool CheckVisible()
    {
        return Main.MoDrawMain.Instance.HasFeature("SHOW_CARRIAGE");
    }
}
