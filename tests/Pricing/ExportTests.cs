using System.IO;
using System.IO.Compression;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Pricing;

public class ExportTests
{
    /// <summary>
    /// The workbook is a zip, and each part is read by its path inside it.
    /// </summary>
    static string Part(byte[] content, string name)
    {
        using (var zip = new ZipArchive(new MemoryStream(content)))
        using (var reader = new StreamReader(zip.GetEntry(name).Open()))
            return reader.ReadToEnd();
    }

    [Fact]
    public void PricesPerSystemAreWrittenAsAWorkbookWithHeadersValuesAndFormulas()
    {
        var items = new[] { new MoMoneySystemsData.Item { SystemName = "Mobile 1", ListPrice = 700, DiscountedPrice = 315 } };

        var content = ExcelExport.CreateExcel(items, new[] { "System", "List Price", "Discounted Price", "Saved" }, item => new[]
        {
            ExcelExport.NewValue(item.SystemName),
            ExcelExport.NewValue(item.ListPrice, "$ ###,###,##0.00"),
            ExcelExport.NewValue(item.DiscountedPrice),
            new ExcelExport.CellData { Value = "=B2-C2", Formula = "=" }
        });

        var sheet = Part(content, "xl/worksheets/sheet1.xml");
        Assert.Contains("Discounted Price", sheet);
        Assert.Contains("Mobile 1", sheet);
        Assert.Contains(">700<", sheet);
        Assert.Contains("<f>B2-C2</f>", sheet);
        // The number format goes into the styles part, not the sheet.
        Assert.Contains("formatCode=\"$ ###,###,##0.00\"", Part(content, "xl/styles.xml"));
    }
}
