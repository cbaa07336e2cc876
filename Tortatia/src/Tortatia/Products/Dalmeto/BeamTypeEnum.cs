namespace Tortatia.Products.Dalmeto;

/// <summary>
/// Values follow declaration order (Box is 0), so inserting a member renumbers the rest.
/// </summary>
public enum BeamTypeEnum
{
    Box,
    Step,
}
