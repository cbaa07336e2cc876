namespace Tortatia.Products.Dalmeto;

/// <summary>
/// Values follow declaration order from zero; adding a member mid-list renumbers those after it.
/// </summary>
public enum ColorTypeEnum
{
    BlueMercury,
    LightGray,
    Orange,
}
