/*
 * Builds the top-level Object menu as a fixed sequence of child commands grouped by separators.
 * The order runs: creation, dimensions, delete, duplicate and move, lock, the row, carriage and
 * section submenus, template and export, rotation, enable, picture, view, and properties. Each
 * child is created once here and applies its own enabled and visible rules.
 */
using Foundation;
using Utils.Core;

namespace Tortatia.MoDraw.Menus;

public class ObjectCommand : Utils.UI.MenuCommand
{
    public ObjectCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object"));

        Append(new ObjectNewCommand());
        AppendBarBreak();
        Append(new ObjectShowAllDimensionsCommand());
        AppendBarBreak();
        Append(new ObjectDeleteCommand());
        AppendBarBreak();
        Append(new ObjectDuplicateCommand());
        Append(new ObjectMoveToRoomCommand());
        AppendBarBreak();
        Append(new ObjectLockUnlockCommand());
        AppendBarBreak();
        // The carriage submenu in this group hides itself when its feature flag is absent.
        Append(new ObjectRowCommand());
        Append(new ObjectCarriageCommand());
        Append(new ObjectSectionCommand());
        AppendBarBreak();
        Append(new ObjectCreateTemplateCommand());
        Append(new ObjectExportAutodeskCommand());
        AppendBarBreak();
        Append(new ObjectRotationCommand());
        AppendBarBreak();
        Append(new ObjectEnableDisableCommand());
        AppendBarBreak();

        Append(new ObjectNewImageCommand());
        AppendBarBreak();
        Append(new ObjectCreateViewCommand());
        Append(new Utils.UI.BarBreakCommand());
        Append(new ObjectPropertiesCommand());
    }
}
