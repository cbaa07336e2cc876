using System.IO;
using System.Linq;
using Tortatia.Configurator;
using Xunit;

namespace Tests.Configurator;

// One class, so the tests that set the process-wide GlobalFunctions.Script never run together.
public class GenericV2Tests
{
    /// <summary>
    /// Width 24 matches "wide" (over 18). Lock true matches "lock", and "lock" has the higher
    /// priority. The wide rule's English override drops Color and Lock.
    /// </summary>
    const string Workspace = """
    {
      "GlobalScript": "function perFoot(x) { return x / 12; }",
      "Generics": [{
        "Code": "LCK",
        "SkuTemplate": "LCK-{Width}{Color}{Lock}",
        "DescriptionEnTemplate": "Locker {Width} in {Color} {Lock}",
        "DescriptionFrTemplate": "Casier {Width} po {Color} {Lock}",
        "BasePrice": 100, "BaseWeight": 50,
        "Attributes": [
          { "Key": "Width", "Kind": "Integer", "DefaultValue": "12", "AffectsSku": true },
          { "Key": "Color", "Kind": "Enum", "AffectsSku": true, "EnumValues": [
            { "Code": "GR", "LabelEn": "grey", "LabelFr": "gris" },
            { "Code": "BK", "LabelEn": "black", "LabelFr": "noir" } ] },
          { "Key": "Lock", "Kind": "Bool", "SkuTokenTrue": "-L", "SkuTokenFalse": "", "AffectsSku": true,
            "LabelEn": "with lock", "LabelFr": "avec serrure" }
        ],
        "PricingRules": [
          { "Code": "wide", "WhenExpression": "Width > 18", "PriceAction": "Add", "PriceValue": "10",
            "Priority": 1, "DescriptionEnOverride": "Wide locker {Width} in" },
          { "Code": "lock", "WhenExpression": "Lock", "PriceAction": "Multiply", "PriceValue": "2",
            "WeightAction": "Formula", "WeightValue": "weight + perFoot(Width)", "Priority": 2 }
        ]
      }]
    }
    """;

    static GenericV2 Load()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, Workspace);
        var file = WorkspaceFile.Load(path);
        File.Delete(path);
        // The weight formula calls perFoot, so the process-wide script must be set before any
        // compute.
        GlobalFunctions.Script = file.GlobalScript;
        return file.Generics.Single();
    }

    static Inputs WideBlackLocked() => new Inputs().Set("Width", 24).Set("Color", "BK").Set("Lock", true);

    [Fact]
    public void SkuIsBuiltAndParsedBackIgnoringCase()
    {
        var generic = Load();

        // "LCK-" then Width 24, colour code BK and the true token "-L".
        Assert.Equal("LCK-24BK-L", generic.BuildSku(WideBlackLocked()));
        Assert.True(generic.TryParseSku("lck-24bk-l", out var inputs));
        Assert.Equal(24, inputs.Get("Width"));
        Assert.Equal("BK", inputs.Get("Color"));
        Assert.True(inputs.Bool("Lock"));
    }

    [Fact]
    public void UnknownEnumCodeDoesNotParse()
    {
        // RD is not one of the Color codes, so parsing fails and leaves inputs null.
        Assert.False(Load().TryParseSku("LCK-24RD-L", out var inputs));
        Assert.Null(inputs);
    }

    [Fact]
    public void DescriptionsUseLabelsAndTheHighestMatchingOverride()
    {
        var generic = Load();

        // The wide override replaces the English template. French has no override and uses the
        // labels noir and avec serrure.
        Assert.Equal("WIDE LOCKER 24 IN", generic.BuildDescriptionEn(WideBlackLocked()));
        Assert.Equal("CASIER 24 PO NOIR AVEC SERRURE", generic.BuildDescriptionFr(WideBlackLocked()));
    }

    [Fact]
    public void PriceAndWeightApplyMatchingRulesByPriority()
    {
        var generic = Load();

        // lock (x2, priority 2) before wide (+10): 100 * 2 + 10; weight calls the global script.
        Assert.Equal(210f, generic.ComputePrice(WideBlackLocked()));
        // 50 plus perFoot(24), which is 24 / 12 = 2.
        Assert.Equal(52f, generic.ComputeWeight(WideBlackLocked()));
        // Width 12 is not over 18 and Lock is false, so the base price stands.
        Assert.Equal(100f, generic.ComputePrice(new Inputs().Set("Width", 12).Set("Lock", false)));
    }

    [Fact]
    public void RoundTripCheckFindsCollidingTokens()
    {
        var generic = Load();
        Assert.True(RoundTripChecker.Check(generic).IsOk);

        // Both lock states now give "-L", so two inputs share one SKU and one of them parses back
        // as the other.
        generic.Attributes.Single(a => a.Key == "Lock").SkuTokenFalse = "-L";
        var result = RoundTripChecker.Check(generic);

        // 2 colour codes times 2 lock states.
        Assert.Equal(4, result.CombinationsTested);
        Assert.Contains(result.Issues, i => i.IssueKind == "Collision");
        Assert.Contains(result.Issues, i => i.IssueKind == "Mismatch");
    }

    [Fact]
    public void BadExpressionsAreReported()
    {
        var generic = Load();
        // An incomplete expression, to make the wide rule's Add fail.
        generic.PricingRules[0].PriceValue = "Width *";
        // Misspelt key, so the placeholder yields nothing.
        generic.DescriptionFrTemplate = "Casier {Widht}";

        using (ExpressionDiagnostics.Capture(out var errors))
        {
            // The failing Add counts as 0: 100 * 2 + 0.
            Assert.Equal(200f, generic.ComputePrice(WideBlackLocked()));
            Assert.Equal("CASIER ", generic.BuildDescriptionFr(WideBlackLocked()));
            // Errors come in evaluation order, price before description, under their French
            // context labels.
            Assert.Equal(new[] { "Règle « wide » · prix", "Description FR" }, errors.Select(e => e.Context));
        }
    }
}
