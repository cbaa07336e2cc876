/*
 * Exports the project's bill of material as a tab-separated text file. The user picks the path in
 * a save dialog that starts in the personal folder, with a name taken from the open project. The
 * file gets a header line and then one line per material from GetFlatMaterials, with eleven
 * columns each. Cancelling the dialog writes nothing.
 */
using Tortatia.MoClient;
using System.IO;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    public class TextExport : MoMoneyExport
    {
        protected override void ExportProject(Project project)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Text files (*.txt)|*.txt",
                InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                FileName = MoMoneyExport.GetExportFileName(MoDrawMain.Instance.Project)
            };
            if (saveFileDialog.ShowDialog() != DialogResult.OK) 
            {
                return;
            }
            // File.Create replaces any existing file at that path.
            var textWriter = new StreamWriter(File.Create(saveFileDialog.FileName));
            // The header names must stay in the same order as the values written for each row;
            // eleven columns, separated by tabs.
            textWriter.Write("System");
            textWriter.Write("\t");
            textWriter.Write("Quantity");
            textWriter.Write("\t");
            textWriter.Write("Product");
            textWriter.Write("\t");
            textWriter.Write("Description");
            textWriter.Write("\t");
            textWriter.Write("UnitPrice");
            textWriter.Write("\t");
            textWriter.Write("UnitWeight");
            textWriter.Write("\t");
            textWriter.Write("UnitInstTime");
            textWriter.Write("\t");
            textWriter.Write("Color");
            textWriter.Write("\t");
            textWriter.Write("TotalPrice");
            textWriter.Write("\t");
            textWriter.Write("TotalWeight");
            textWriter.Write("\t");
            textWriter.Write("TotalInstTime");
            textWriter.WriteLine();
            foreach (var material in project.BOM.GetFlatMaterials())
            {
                textWriter.Write(material.SystemName);
                textWriter.Write("\t");
                textWriter.Write(material.Count.ToString());
                textWriter.Write("\t");
                textWriter.Write(material.Product);
                textWriter.Write("\t");
                textWriter.Write(material.GetDescription(MoDrawMain.Instance.Project.GetCulture()));
                textWriter.Write("\t");
                // Numbers are formatted through interpolation with the current culture, so the
                // decimal separator depends on the machine settings.
                textWriter.Write($"{material.UnitPrice()}");
                textWriter.Write("\t");
                textWriter.Write($"{material.UnitWeight()}");
                textWriter.Write("\t");
                textWriter.Write($"{material.UnitTime()}");
                textWriter.Write("\t");
                textWriter.Write(material.Color);
                textWriter.Write("\t");
                textWriter.Write($"{material.TotalPrice()}");
                textWriter.Write("\t");
                textWriter.Write($"{material.TotalWeight()}");
                textWriter.Write("\t");
                textWriter.Write($"{material.TotalTime()}");
                textWriter.WriteLine();
            }
            // Closing flushes the buffered text; without this call the end of the file could be
            // lost.
            textWriter.Close();
        }
    }
}
