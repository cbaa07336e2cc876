using System;
using System.IO;
using System.Linq;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products.V2;
using Xunit;

namespace Tests.Pricing;

public class QuoteTests
{
    // T-base parts: a starter (S) and the adders (A) after it, coded by height, length and depth.
    const string Workspace = """
    {
      "GlobalScript": "",
      "Generics": [{
        "Code": "TP", "SkuTemplate": "TP{Height}{Length}{Depth}{Kind}", "ProductLine": "TBASE",
        "DescriptionEnTemplate": "T-base {Height} x {Length} x {Depth}", "DescriptionFrTemplate": "Base en T {Height} x {Length} x {Depth}",
        "BasePrice": 300, "BaseWeight": 40,
        "Attributes": [
          { "Key": "Height", "Kind": "Enum", "AffectsSku": true, "EnumValues": [ { "Code": "42" }, { "Code": "48" } ] },
          { "Key": "Length", "Kind": "Enum", "AffectsSku": true, "EnumValues": [ { "Code": "36" } ] },
          { "Key": "Depth", "Kind": "Enum", "AffectsSku": true, "EnumValues": [ { "Code": "09" }, { "Code": "12" } ] },
          { "Key": "Kind", "Kind": "Enum", "AffectsSku": true, "EnumValues": [ { "Code": "S" }, { "Code": "A" } ] }
        ],
        "PricingRules": [ { "Code": "adder", "WhenExpression": "Kind == 'A'", "PriceAction": "Add", "PriceValue": "-100", "Priority": 1 } ]
      }]
    }
    """;

    // The product database's discount table, as the server hands it out: one open band of 10 % for
    // the T-base line in Canada.
    class DiscountTable : IMoMoneyProvider
    {
        /// <summary>
        /// Materials still come from the server; only the discount tables are fixed here.
        /// </summary>
        readonly IMoMoneyProvider Server = new ServerMoMoneyProvider();

        public Material[] GenerateMaterial(string project, string country, string language, ItemRequest[] requests) =>
            Server.GenerateMaterial(project, country, language, requests);

        public DiscountDate[] GetDiscountDates(DateTime lastModified) => new DiscountDate[0];

        public DiscountUnit[] GetDiscounts(DateTime lastModified) => new[]
        {
            new DiscountUnit { ProductLine = "TBASE", Territory = "CAD", VolumeMinimum = 0, VolumeMaximum = 0, Discount = 10 }
        };

        public DiscountName[] GetDiscountNames() => new DiscountName[0];

        public float GetTaux() => 100;
    }

    /// <summary>
    /// The resolver and the provider are static, so both are put back even if the job fails.
    /// </summary>
    static void Priced(Action job)
    {
        var path = Path.GetTempFileName();
        var provider = MoMoneyProvider.Instance;
        try
        {
            File.WriteAllText(path, Workspace);
            GenericV2Resolver.LoadFromFile(path);
            MoMoneyProvider.Instance = new DiscountTable();
            job();
        }
        finally
        {
            MoMoneyProvider.Instance = provider;
            GenericV2Resolver.Reset();
            File.Delete(path);
        }
    }

    [Fact]
    public void TBaseRunIsPricedPartByPartAndDiscounted()
    {
        Priced(() =>
        {
            var bom = new BOM();
            // Picks the CAD band of the table above.
            bom.SetDiscountLevel("CAD");
            // Three sections make a starter and two adders, each SKU built from the first code of
            // every attribute: 42, 36 and 09.
            bom.Append(new Tortatia.TBase.TBase { SectionCount = 3 });
            bom.Finish();

            Assert.Equal(new[] { "TP423609S:1", "TP423609A:2" }, bom.GetFlatMaterials().Select(m => m.Product + ":" + m.Count));
            // 300 for the starter plus 2 x (300 - 100) for the adders.
            Assert.Equal(700f, bom.TotalListPrice);
            // Base discount 50 %, then the 10 % band on what is left: 700 x 0.5 x 0.9.
            Assert.Equal(0.55f, bom.GlobalDiscount(), 4);
            // 700 x (1 - 0.55) = 315.
            Assert.Equal(315f, bom.DiscountedPrice(), 2);
        });
    }

    [Fact]
    public void UnknownPartIsQuotedAsAnInvalidLineThatFlagsTheQuote()
    {
        Priced(() =>
        {
            var bom = new BOM();
            // Height 99 is none of the enum codes, so no product matches.
            bom.AddProduct(1, "TP999909S");
            bom.Finish();

            var line = bom.GetFlatMaterials().Single();
            Assert.True(line.Invalid);
            // One invalid line is enough to flag the whole quote.
            Assert.True(bom.IsWeird());
        });
    }
}
