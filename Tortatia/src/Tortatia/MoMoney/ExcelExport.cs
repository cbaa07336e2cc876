/*
 * Writes a project's flattened bill of materials, or any caller-defined rows, to an .xlsx workbook
 * using Syncfusion XlsIO, then lets the user save and open it. ExportProject asks for a path,
 * builds the bytes with ExportExcel and writes them to disk. The static CreateExcel and Export
 * pair does the same for arbitrary items, mapping each item to CellData values written left to
 * right. Both layouts put headers in row 1 and data from row 2, autofit the columns and return the
 * workbook as a byte array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Foundation;
using Tortatia.MoDraw.Main;
using Syncfusion.XlsIO;

namespace Tortatia.MoMoney
{
    public class ExcelExport : MoMoneyExport
    {
        protected override void ExportProject(Project project)
        {
            // The suggested file name comes from MoDrawMain's current project, not from the
            // project argument.
            var dialog = new SaveFileDialog {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = GetExportFileName(MoDrawMain.Instance.Project)
            };

            // Cancelling returns before any workbook is built.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                var fileInfo = new FileInfo(dialog.FileName);
                var content  = ExportExcel(project);
                File.WriteAllBytes(fileInfo.FullName, content);

                if (MessageBox.Show(Globalization.GetText("Message.Excel.OpenExported"), "MoDraw", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    ProcessHelper.OpenFile(dialog.FileName);
            }
            catch (Exception ex)
            {
                // Any failure in building or writing lands here; the project display name is
                // passed as the format argument for the FileInUse text.
                MessageBox.Show(string.Format(Globalization.GetText("Message.FileInUse") + "\n" + ex.Message, MoDrawMain.Instance.Project.GetDisplayName()), "MoDraw", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private byte[] ExportExcel(Project project)
        {
            using (var engine = new ExcelEngine())
            {
                var application = engine.Excel;
                application.DefaultVersion = ExcelVersion.Excel2013;
                var workbook  = application.Workbooks.Create(1);
                var worksheet = workbook.Worksheets[0];

                var i = 1;
                var headers = new[] { "System", "Quantity", "Product", "Description", "Unit Price", "Unit Weight", "Unit Installation Time", "Color", "Total Price", "Total Weight", "Total Installation Time" };
                // XlsIO ranges are 1-based, so j runs from 1 to the header count and reads
                // headers[j - 1].
                for (var j = 1; j < headers.Length + 1; j++)
                    worksheet.Range[i, j].Value = headers[j - 1];
                i++;

                var materials = project.BOM.GetFlatMaterials();
                foreach (var material in materials)
                {
                    var j = 1;
                    worksheet.Range[i, j].Value = material.SystemName;
                    j++;
                    // Value2 stores typed values so that the count and the decimal unit figures
                    // stay numeric in Excel, while Value is used for text.
                    worksheet.Range[i, j].Value2 = material.Count;
                    j++;
                    worksheet.Range[i, j].Value = material.Product;
                    j++;
                    worksheet.Range[i, j].Value = material.GetDescription(MoDrawMain.Instance.Project.GetCulture());
                    j++;
                    worksheet.Range[i, j].Value2 = (decimal)material.UnitPrice();
                    j++;
                    worksheet.Range[i, j].Value2 = (decimal)material.UnitWeight();
                    j++;
                    worksheet.Range[i, j].Value2 = (decimal)material.UnitTime();
                    j++;
                    worksheet.Range[i, j].Value = material.Color;
                    j++;
                    // Totals are live formulas in columns I, J and K: quantity (B) times unit
                    // price (E), weight (F) or time (G); row 5 gets "=B5*E5".
                    worksheet.Range[i, j].Formula = $"=B{i}*E{i}";
                    j++;
                    worksheet.Range[i, j].Formula = $"=B{i}*F{i}";
                    j++;
                    worksheet.Range[i, j].Formula = $"=B{i}*G{i}";
                    i++;
                }

                worksheet.UsedRange.AutofitColumns();
                
                var memoryStream = new MemoryStream();
                // The workbook is saved to memory and copied out with ToArray before the engine is
                // disposed.
                workbook.SaveAs(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Builds the project workbook bytes without any dialog, for callers that handle the
        /// content themselves.
        /// </summary>
        public static byte[] GetExcelContent(Project project)
        {
            var exportExcel = new ExcelExport();
            var content     = exportExcel.ExportExcel(project);
            return content;
        }

        /// <summary>
        /// Each item fills one row from column A with however many cells the action yields; nothing
        /// checks that count against the headers.
        /// </summary>
        public static byte[] CreateExcel<T>(IEnumerable<T> items, string[] headers, Func<T, IEnumerable<CellData>> action)
        {
            using (var engine = new ExcelEngine())
            {
                var application = engine.Excel;
                application.DefaultVersion = ExcelVersion.Excel2013;
                var workbook  = application.Workbooks.Create(1);
                var worksheet = workbook.Worksheets[0];

                var i = 1;
                for (var j = 1; j < headers.Length + 1; j++)
                    worksheet.Range[i, j].Value = headers[j - 1];
                i++;

                foreach (var item in items)
                {
                    var j = 1;
                    foreach (var data in action.Invoke(item))
                    {
                        var range = worksheet.Range[i, j];
                        // A non-empty Formula only marks the cell as a formula; the text written
                        // is Value converted to a string.
                        if (string.IsNullOrEmpty(data.Formula))
                            range.Value2 = data.Value;
                        else
                            range.Formula = $"{data.Value}";

                        // The number format is applied only when one is given.
                        if (!string.IsNullOrEmpty(data.Format))
                            range.NumberFormat = data.Format;

                        j++;
                    }
                    i++;
                }

                worksheet.UsedRange.AutofitColumns();
                
                var memoryStream = new MemoryStream();
                workbook.SaveAs(memoryStream);
                return memoryStream.ToArray();
            }
        }

        public static void Export<T>(IEnumerable<T> items, string[] headers, Func<T, IEnumerable<CellData>> action)
        {
            var content = CreateExcel(items, headers, action);

            Export(content);            
        }

        /// <summary>
        /// This is the shared save flow: pick a path, write the bytes, offer to open the file, and
        /// report any failure in a message box.
        /// </summary>
        public static void Export(byte[] content)
        {
            var dialog = new SaveFileDialog {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = GetExportFileName(MoDrawMain.Instance.Project)
            };

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                var fileInfo = new FileInfo(dialog.FileName);
                File.WriteAllBytes(fileInfo.FullName, content);
                var title = "MoDraw";
                if (MessageBox.Show(Globalization.GetText("Message.Excel.OpenExported"), title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    ProcessHelper.OpenFile(dialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Globalization.GetText("Message.FileInUse") + "\n" + ex.Message, MoDrawMain.Instance.Project.GetDisplayName()), "MoDraw", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// These helpers build plain value cells; a formula cell needs a CellData created directly
        /// with Formula set.
        /// </summary>
        public static CellData NewValue(object value)
        {
            return new CellData { Value = value };
        }

        public static CellData NewValue(object value, string format)
        {
            return new CellData {Value = value, Format = format};
        }

        public class CellData
        {
            public object Value { get; set; }
            public string Formula { get; set; }
            public string Format { get; set; }
        }
    }
}
