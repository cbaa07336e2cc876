namespace Tortatia.Products.Dalmeto;

/// <summary>
/// SafetyBar, listed first, is the default value of an unset field of this type.
/// </summary>
public enum SafetyBarTypeEnum
{
    SafetyBar,
    WaterfallFlareWireMeshDecking,
}
