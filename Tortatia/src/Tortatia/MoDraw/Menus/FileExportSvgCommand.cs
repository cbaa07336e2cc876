/*
 * Writes the project's first room to an SVG file on the desktop. The room is drawn into a bounds
 * collector and then into the SVG graphics, and the measured rectangle sets the saved extent.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileExportSvgCommand : MenuCommand
    {
        public FileExportSvgCommand()
        {
            SetTitle("Export SVG ...");
        }

        protected override void OnAction()
        {
            BoundsGraphics2D bounds = new BoundsGraphics2D();
            SvgGraphics2D svg = new SvgGraphics2D();
            Room r = MoDrawMain.Instance.Project.Rooms.FirstOrDefault();

            // First draw will prepare and cache transform
            // Second draw will calculate bounds
            r.Draw(bounds);
            r.Draw(bounds);

            r.Draw(svg);

            RectangleF b = bounds.GetBounds();
            // Inflate(10, 10) adds 10 on every side, so a 100 by 50 box becomes 120 by 70.
            b.Inflate(10, 10);
            svg.Save(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "test.svg"), b);
        }
    }
}
