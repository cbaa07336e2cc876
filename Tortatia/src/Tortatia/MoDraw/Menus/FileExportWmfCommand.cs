/*
 * Writes WMF files into a folder the user picks. Each room of the project gets a layout. Each
 * system of the current room gets a layout, plus one elevation and one ISO view per elevation
 * context. Every file has its own MetaFileGraphics2D, which is drawn into and then closed. Names
 * are the folder, a slash, a prefix and the room or system name, with the context name added for
 * elevations and ISO views.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileExportWMFCommand : MenuCommand
    {
        public FileExportWMFCommand()
        {
            SetTitle(Foundation.Globalization.GetText("Windows MetaFile (.WMF) ..."));
        }

        protected override void OnAction()
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            if (d.ShowDialog() != DialogResult.OK)
                return;

            foreach (Room r in MoDrawMain.Instance.Project.Rooms)
                ExportLayout(r, d.SelectedPath + "/Layout - Room " + r.RoomName());

            foreach (SystemRef s in MoDrawMain.Instance.Project.CurrentRoom.Systems)
            {
                ExportLayout(s, d.SelectedPath + "/Layout - " + s.GetName());
                ExportElevation(s, d.SelectedPath + "/Elevation - " + s.GetName());
                ExportISO(s, d.SelectedPath + "/ISO - " + s.GetName());
            }
        }

        private void ExportElevation(SystemRef systemRef, string filename)
        {
            List<ElevationContext> Contexts = new List<ElevationContext>();
            BaseSystem system = systemRef.GetCoreSystem<BaseSystem>();

            Contexts.AddRange(system.GetElevationUtility().Contexts);
            // The local copy of the contexts only fixes the loop count. Each pass reads the
            // context from the utility by index, and the overload below selects that index.
            for (int i = 0; i < Contexts.Count; i++)
            {
                ElevationContext context = system.GetElevationUtility().Contexts[i];
                // The context name is appended with no separator: system S1 and context Front give
                // "Elevation - S1Front".
                ExportElevation(systemRef, i, filename + context.GetName());
            }
        }

        private void ExportElevation(SystemRef systemRef, int contextIndex, string filename)
        {
            MetaFileGraphics2D mfg2d = new MetaFileGraphics2D(filename);
            BaseSystem baseSystem = systemRef.GetCoreSystem<BaseSystem>();
            // Selecting the context sets CurrentContext, which the next line reads, so this call
            // must come first.
            baseSystem.GetElevationUtility().SetElevationContext(contextIndex);
            Section section = baseSystem.GetElevationUtility().CurrentContext.Section;
            baseSystem.DrawElevationC(mfg2d, 0f, false, section, GroupShelf.Side.Left);
            mfg2d.Close();
        }

        private void ExportISO(SystemRef systemRef, string filename)
        {
            List<ElevationContext> Contexts = new List<ElevationContext>();
            BaseSystem system = systemRef.GetCoreSystem<BaseSystem>();
            Contexts.AddRange(system.GetElevationUtility().Contexts);

            for (int i = 0; i < Contexts.Count; i++)
            {
                ElevationContext context = system.GetElevationUtility().Contexts[i];
                ExportISO(systemRef, i, filename + context.GetName());
            }
        }

        private void ExportISO(SystemRef systemRef, int contextIndex, string filename)
        {
            MetaFileGraphics2D mfg2d = new MetaFileGraphics2D(filename);
            // The y axis is flipped before drawing, so the ISO drawing is recorded with y growing
            // upward instead of GDI's downward y.
            mfg2d.GetGdiGraphics().ScaleTransform(1, -1);

            BaseSystem baseSystem = systemRef.GetCoreSystem<BaseSystem>();
            baseSystem.GetElevationUtility().SetElevationContext(contextIndex);
            DrawingNET.Drawing d = baseSystem.GetElevationUtility().CurrentContext.CreateISODrawing();
            DrawingNET.Drawer dr = new DrawingNET.GDIDrawer(mfg2d.GetGdiGraphics());
            
            d.Draw(dr);
            mfg2d.Close();
        }

        private void ExportLayout(Room room, string filename)
        {
            MetaFileGraphics2D mfg2d = new MetaFileGraphics2D(filename);
            room.Draw(mfg2d);
            mfg2d.Close();
        }

        private void ExportLayout(SystemRef systemRef, string filename)
        {
            MetaFileGraphics2D mfg2d = new MetaFileGraphics2D(filename);
            systemRef.Draw(mfg2d);
            mfg2d.Close();
        }
    }
}
