/*
 * Builds the Export submenu with DXF, JPEG and WMF entries, then a separator and the DWG 3D entry.
 */
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Menus
{
    public class FileExportCommand : Utils.UI.MenuCommand
    {
        public FileExportCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Export"));
            Append(new FileExportDXFCommand());
            Append(new FileExportJPEGCommand());
            Append(new FileExportWMFCommand());
            AppendBarBreak();
            Append(new FileExportAutodesk3DCommand());
            // IsDeveloper is called once here. Whether the SVG entry exists is therefore fixed
            // when the submenu is built.
            if (MoClientAccess.IsDeveloper())
            {
                AppendBarBreak();
                Append(new FileExportSvgCommand());
            }

        }
    }
}
