using System.IO;
using System.IO.Compression;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Pricing;

public class ExportTests
{
    static string Sheet(byte[] content)
    {
        using (var zip = new ZipArchive(new MemoryStream(content)))
        using (var reader = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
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

        var sheet = Sheet(content);
        Assert.Contains("Discounted Price", sheet);
        Assert.Contains("Mobile 1", sheet);
        Assert.Contains(">700<", sheet);
        Assert.Contains("<f>B2-C2</f>", sheet);
    }
}
