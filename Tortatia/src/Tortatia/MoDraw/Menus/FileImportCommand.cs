namespace Tortatia.MoDraw.Menus
{
    /// <summary>
    /// Import submenu grouping project, room, DWG and DXF imports.
    /// </summary>
    public class FileImportCommand : Utils.UI.MenuCommand
    {
        public FileImportCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Import"));
            Append(new FileImportProjectsCommand());
            Append(new FileImportRoomCommand());
            Append(new FileImportDWGCommand());
            Append(new FileImportDXFCommand());
        }

    }
}
