using System;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Platform;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    /// <summary>
    /// Imports chosen layers of a DWG file as the current room's extra block.
    /// </summary>
    public class FileImportDWGCommand : MenuCommand
    {
        public FileImportDWGCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Import.DWG"));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            System.Windows.Forms.OpenFileDialog optionDialog = new System.Windows.Forms.OpenFileDialog()
            {
                Title = "Open DWG",
                InitialDirectory = "",
                FileName = "*.dwg",
                Filter = "AutoCAD (*.dwg)|*.dwg"
            };

            if (optionDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            Block2DDrawer drawer = new Block2DDrawer();

            IAutodeskReader reader = Factory.CreateAutodeskReader();
            // Loading happens outside the try, so a file that cannot be read is not reported by
            // the error message below.
            reader.Load(optionDialog.FileName);

            LayerListForm form = new LayerListForm();
            foreach (String layer in reader.Layers)
                form.Layers.Add(layer);

            // Cancelling the layer choice ends the import with nothing changed.
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            foreach (string layer in form.SelectedLayers)
                reader.SelectedLayers.Add(layer);

            try
            {
                reader.Draw(drawer);
                // The reader is closed only when drawing succeeds.
                reader.Exit();

                // Replaces any extra block the room already had.
                MoDrawMain.Instance.Project.CurrentRoom.ExtraBlock = drawer.Block;

                CanvasEnvironment.Canvas.Viewer.ZoomFit();
                MoDrawMain.Instance.Redraw();
            }
            catch (Exception)
            {
                UIService.ShowError("Unable to import " + optionDialog.FileName);
            }
        }
    }
}
