// Stand-in for the Syncfusion spreadsheet classes: saves its worksheets as an Office Open XML
// (.xlsx) package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace Syncfusion.XlsIO
{
    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public void SaveAs(Stream stream)
        {
            // Every distinct number format gets a custom format id (from 164) and a cell style.
            var formats = Worksheets.SelectMany(sheet => sheet.Cells.Values)
                .Select(cell => cell.NumberFormat)
                .Where(format => !string.IsNullOrEmpty(format))
                .Distinct().ToList();

            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                Write(zip, "[Content_Types].xml",
                    "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>" +
                    string.Concat(Worksheets.Select((sheet, i) => $"<Override PartName=\"/xl/worksheets/sheet{i + 1}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>")) +
                    "</Types>");
                Write(zip, "_rels/.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>" +
                    "</Relationships>");
                Write(zip, "xl/workbook.xml",
                    "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" +
                    string.Concat(Worksheets.Select((sheet, i) => $"<sheet name=\"{Escape(sheet.Name)}\" sheetId=\"{i + 1}\" r:id=\"rId{i + 1}\"/>")) +
                    "</sheets></workbook>");
                Write(zip, "xl/_rels/workbook.xml.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    string.Concat(Worksheets.Select((sheet, i) => $"<Relationship Id=\"rId{i + 1}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{i + 1}.xml\"/>")) +
                    $"<Relationship Id=\"rId{Worksheets.Count + 1}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles\" Target=\"styles.xml\"/>" +
                    "</Relationships>");
                Write(zip, "xl/styles.xml", GetStyles(formats));
                for (int i = 0; i < Worksheets.Count; i++)
                    Write(zip, $"xl/worksheets/sheet{i + 1}.xml", GetSheet(Worksheets[i], formats));
            }
        }

        private static string GetStyles(List<string> formats)
        {
            var xml = new StringBuilder("<styleSheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">");
            if (formats.Count > 0)
            {
                xml.Append($"<numFmts count=\"{formats.Count}\">");
                for (int i = 0; i < formats.Count; i++)
                    xml.Append($"<numFmt numFmtId=\"{164 + i}\" formatCode=\"{Escape(formats[i])}\"/>");
                xml.Append("</numFmts>");
            }
            xml.Append("<fonts count=\"1\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>");
            xml.Append("<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>");
            xml.Append("<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>");
            xml.Append("<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>");
            xml.Append($"<cellXfs count=\"{formats.Count + 1}\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>");
            for (int i = 0; i < formats.Count; i++)
                xml.Append($"<xf numFmtId=\"{164 + i}\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/>");
            xml.Append("</cellXfs></styleSheet>");
            return xml.ToString();
        }

        private static string GetSheet(Worksheet sheet, List<string> formats)
        {
            var xml = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">");
            if (sheet.ColumnWidths.Count > 0)
            {
                xml.Append("<cols>");
                foreach (var width in sheet.ColumnWidths.OrderBy(pair => pair.Key))
                    xml.Append($"<col min=\"{width.Key}\" max=\"{width.Key}\" width=\"{width.Value.ToString(CultureInfo.InvariantCulture)}\" customWidth=\"1\"/>");
                xml.Append("</cols>");
            }
            xml.Append("<sheetData>");
            foreach (var row in sheet.Cells.Values.Where(cell => cell.Content != null).GroupBy(cell => cell.Row))
            {
                xml.Append($"<row r=\"{row.Key}\">");
                foreach (var cell in row)
                {
                    var reference = GetColumnName(cell.Column) + cell.Row;
                    var style = string.IsNullOrEmpty(cell.NumberFormat) ? "" : $" s=\"{formats.IndexOf(cell.NumberFormat) + 1}\"";
                    xml.Append(GetCell(reference, style, cell));
                }
                xml.Append("</row>");
            }
            xml.Append("</sheetData></worksheet>");
            return xml.ToString();
        }

        private static string GetCell(string reference, string style, CellRange cell)
        {
            if (cell.IsFormula)
                return $"<c r=\"{reference}\"{style}><f>{Escape(((string)cell.Content).TrimStart('='))}</f></c>";

            switch (cell.Content)
            {
                case bool value:
                    return $"<c r=\"{reference}\"{style} t=\"b\"><v>{(value ? 1 : 0)}</v></c>";
                case DateTime value:
                    return $"<c r=\"{reference}\"{style}><v>{value.ToOADate().ToString(CultureInfo.InvariantCulture)}</v></c>";
                case string value:
                    return $"<c r=\"{reference}\"{style} t=\"inlineStr\"><is><t xml:space=\"preserve\">{Escape(value)}</t></is></c>";
                case IConvertible value when IsNumber(value):
                    return $"<c r=\"{reference}\"{style}><v>{value.ToString(CultureInfo.InvariantCulture)}</v></c>";
                default:
                    return $"<c r=\"{reference}\"{style} t=\"inlineStr\"><is><t xml:space=\"preserve\">{Escape(Convert.ToString(cell.Content, CultureInfo.InvariantCulture))}</t></is></c>";
            }
        }

        private static bool IsNumber(IConvertible value)
        {
            switch (value.GetTypeCode())
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 1 gives A, 26 gives Z, 27 gives AA.
        /// </summary>
        private static string GetColumnName(int column)
        {
            var name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private static string Escape(string text)
        {
            return SecurityElement.Escape(text ?? "");
        }

        private static void Write(ZipArchive zip, string name, string xml)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                writer.Write(xml);
            }
        }
    }
}
