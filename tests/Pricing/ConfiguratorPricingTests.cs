using System.IO;
using Tortatia.MoMoney.Products.V2;
using Xunit;

namespace Tests.Pricing;

public class ConfiguratorPricingTests
{
    const string Workspace = """
    {
      "GlobalScript": "",
      "Generics": [{
        "Code": "SHF", "SkuTemplate": "SHF-{Width}", "ProductLine": "SHELVING",
        "DescriptionEnTemplate": "Shelf {Width} in", "DescriptionFrTemplate": "Tablette {Width} po",
        "BasePrice": 50, "BaseWeight": 8, "InstallationTime": 30,
        "Attributes": [ { "Key": "Width", "Kind": "Integer", "DefaultValue": "36", "AffectsSku": true } ],
        "PricingRules": [ { "Code": "wide", "WhenExpression": "Width > 36", "PriceAction": "Add", "PriceValue": "20", "Priority": 1 } ]
      }]
    }
    """;

    [Fact]
    public void ProductNamedBySkuIsPricedFromTheConfiguratorFile()
    {
        var path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, Workspace);
            Assert.True(GenericV2Resolver.LoadFromFile(path));

            // Matching ignores case: shf-48 fits SHF-{Width} with Width 48.
            Assert.True(GenericV2Resolver.TryFindByProductName("shf-48", out var generic, out var inputs));
            var material = GenericV2Resolver.BuildMaterial(generic, inputs, "shf-48");

            // The product keeps the name as asked, while the description is upper-cased.
            Assert.Equal("shf-48", material.Product);
            Assert.Equal("SHELF 48 IN", material.DescriptionEN);
            // Base price 50 plus 20 from the wide rule, since 48 > 36.
            Assert.Equal(70f, material.Price);
            // InstallationTime 30 comes out as 0.5.
            Assert.Equal(0.5f, material.Time);
            Assert.Equal("SHELVING", material.Line);
            Assert.True(material.LockedCode);
        }
        finally
        {
            // The resolver is static; Reset keeps this workspace out of other tests.
            GenericV2Resolver.Reset();
            File.Delete(path);
        }
    }

    [Fact]
    public void BadReloadKeepsTheLastGoodFileAndAMissingFileLoadsNothing()
    {
        var path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, Workspace);
            GenericV2Resolver.LoadFromFile(path);
            File.WriteAllText(path, "{ not json");

            // A failed load returns false and the previous workspace stays.
            Assert.False(GenericV2Resolver.LoadFromFile(path));
            Assert.True(GenericV2Resolver.TryFindByProductName("SHF-36", out _, out _));

            // A missing file is no failure: it returns true and leaves nothing to find.
            Assert.True(GenericV2Resolver.LoadFromFile(path + ".missing"));
            Assert.False(GenericV2Resolver.TryFindByProductName("SHF-36", out _, out _));
        }
        finally
        {
            GenericV2Resolver.Reset();
            File.Delete(path);
        }
    }
}
