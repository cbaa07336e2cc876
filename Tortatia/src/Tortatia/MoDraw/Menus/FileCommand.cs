/*
 * Builds the File menu. Entries are appended in the order of the calls, and bar breaks split them
 * into groups.
 */
using Foundation.Canvas;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Menus
{
    public class FileCommand : Utils.UI.MenuCommand
    {
        public FileCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File"));

            Append(new FileNewCommand());
            Append(new FileOpenCommand());
            Append(new FileOpenOtherCommand());

            Append(new FileSaveCommand());
            Append(new FileSaveAsCommand());
            AppendBarBreak();

            // Here the developer check is passed as a method group, not called. Append therefore
            // receives the check itself for both extra arguments, not a value fixed at
            // construction.
            Append(new FileOpenFileCommand(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            Append(new FileSaveFileCommand(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            // The separator takes the same check as the two file entries above it.
            AppendBarBreak(MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);

            Append(new FileTransferOwnershipCommand());
            Append(new FileSaveToCommand());
            Append(new FileFindCommand());
            Append(new FileCloneCommand(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            AppendBarBreak();

            Append(new FileDeleteCommand());
            AppendBarBreak();

            Append(new FileVersionsCommand());
            Append(new FilePropertiesCommand());
            // Validate is the only entry appended as the shared Instance rather than a new object.
            // This menu and any other user of FileValidateCommand.Instance therefore hold the same
            // command.
            Append(FileValidateCommand.Instance);
            AppendBarBreak();

            Append(new FilePicturesCommand());
            AppendBarBreak();

            Append(new FileImportCommand());
            Append(new FileExportCommand());
            AppendBarBreak();

            Append(new FilePrintPreviewCommand());
            Append(new FilePrintCommand());
            AppendBarBreak();

            Append(new FileExitCommand());
        }
    }
}
