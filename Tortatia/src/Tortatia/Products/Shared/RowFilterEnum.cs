namespace Tortatia.Products.Shared
{
    /// <summary>
    /// ALL comes first, so a field of this type defaults to ALL.
    /// </summary>
    public enum RowFilterEnum
    {
        ALL,
        AISLE,
        CARRIAGE,
        MOBILE,
        FIXE,
        DF,
        SF,
        SFF,
        SFM,
        DFF,
        DFM,
    }
}
