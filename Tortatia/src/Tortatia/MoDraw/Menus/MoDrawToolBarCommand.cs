/*
 * Builds the main toolbar as a fixed sequence of commands, with BarBreakCommand entries splitting
 * it into groups. The groups run from file, print, clipboard and properties through tools, undo,
 * zoom, new objects, row and rotation edits, validation, the system editor and MoMoney, to help,
 * feedback, news, status and mode. Entries given two extra Append arguments are gated on
 * MoClientAccess checks.
 */
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney2;
using Utils.UI;
using Foundation.Windows;

namespace Tortatia.MoDraw.Menus
{
    public class MoDrawToolBarCommand : MenuCommand
    {
        public MoDrawToolBarCommand()
        {
            Append(new FileNewCommand());
            Append(new FileOpenCommand());
            Append(new FileSaveCommand());
            Append(new BarBreakCommand());
            Append(new FilePrintCommand());
            Append(new FilePrintPreviewCommand());
            Append(new BarBreakCommand());
            Append(new EditCopyCommand());
            Append(new EditPasteCommand());
            Append(new BarBreakCommand());
            Append(new ObjectPropertiesCommand());
            Append(new BarBreakCommand());
            // These entries, like the wall, validation and system editor ones further down, use a
            // static Instance rather than a new object, so any state they hold is shared with
            // other uses of that Instance.
            Append(DefaultToolCommand.Instance);
            Append(PanToolCommand.Instance);
            Append(RoomCreateFromTemplateCommand.Instance);
            Append(new BarBreakCommand());
            Append(new EditUndoCommand());
            Append(new EditRedoCommand());
            Append(new BarBreakCommand());
            Append(new ViewZoomInCommand());
            Append(new ViewZoomOutCommand());
            Append(new ViewZoomFitAllCommand());
            Append(new BarBreakCommand());
            Append(ObjectNewWallCommand.Instance);
            Append(new ObjectNewDoorCommand());
            Append(new ObjectNewWindowCommand());
            Append(new ObjectNewColumnCommand());
            Append(new ObjectNewFurnitureCommand());
            Append(new ObjectNewHorzDimensionCommand());
            Append(new ObjectNewVertDimensionCommand());
            Append(new ObjectNewCommentCommand());
            Append(new BarBreakCommand());
            Append(new ObjectDuplicateCommand());
            Append(new ObjectMoveToRoomCommand());
            Append(new BarBreakCommand());
            Append(new ObjectLockUnlockCommand());
            Append(new BarBreakCommand());
            Append(new ObjectRowMoveLeftCommand());
            Append(new ObjectRowMoveRightCommand());
            Append(new BarBreakCommand());
            Append(new ObjectRotationCounterClockwiseCommand());
            Append(new ObjectRotationClockwiseCommand());
            Append(new BarBreakCommand());
            // Reading FileValidateCommand.Instance here triggers its static initializer the first
            // time the class is touched, which starts its two-second validation loop.
            Append(FileValidateCommand.Instance);
            Append(new BarBreakCommand());
            Append(ToolSystemEditor.Instance);
            Append(new BarBreakCommand());
            Append(new ToolMoMoneyCommand());
            // The MoMoney 2.0 entry is a CustomMenuCommand that calls OpenMoMoney2 and is gated on
            // IsReallyDeveloper. The next three entries are gated the same way, each with its own
            // check.
            Append(new CustomMenuCommand("MoMoney 2.0", MoDrawResources.MoMoney, OpenMoMoney2), MoClientAccess.IsReallyDeveloper, MoClientAccess.IsReallyDeveloper);
            Append(new ToolReviewChangesCommand(), MoClientAccess.IsReallyDeveloper, MoClientAccess.IsReallyDeveloper);
            Append(new ToolVerifyQuoteCommand(), MoClientAccess.CanExplode, MoClientAccess.CanExplode);
            Append(new ToolOpenQuoteFolderCommand(), MoClientAccess.IsTortatia, MoClientAccess.IsTortatia);
            Append(new BarBreakCommand());
            Append(new HelpDocumentationCommand());
            Append(new BarBreakCommand());
            Append(new FeedbackCommand());
            Append(new BarBreakCommand());
            Append(new WhatsNewCommand());
            Append(new BarBreakCommand());
            Append(new FileStatusCommand());
            Append(new BarBreakCommand());
            Append(new MoDrawModeCommand());
        }

        /// <summary>
        /// Opens the MoMoney view model window for the currently open project; the result of
        /// OpenWindow is not used.
        /// </summary>
        private void OpenMoMoney2()
        {
            UIService.OpenWindow(new MoMoneyViewModel(MoDrawMain.Instance.Project));
        }
    }
}
