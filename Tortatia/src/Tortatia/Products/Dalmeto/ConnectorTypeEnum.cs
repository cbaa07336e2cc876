namespace Tortatia.Products.Dalmeto;

/// <summary>
/// Redirack, listed first, is 0 and so the default of an unset field of this type.
/// </summary>
public enum ConnectorTypeEnum
{
    Redirack,
    Teardrop,
}
