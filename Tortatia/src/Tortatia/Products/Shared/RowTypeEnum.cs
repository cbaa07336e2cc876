namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The names match the last four members of RowFilterEnum, but the numbers differ (SFF is 0
    /// here and 7 there), so convert by name.
    /// </summary>
    public enum RowTypeEnum
    {
        SFF,
        SFM,
        DFF,
        DFM,
    }
}
