namespace Tortatia.MoMoney.Products
{
    /// <summary>
    /// How a generic product is priced: per unit, per linear foot, per square foot, from the exact
    /// or the first bigger pricing row, or by its parent.
    /// </summary>
    public enum UnitEnum
    {
        Unit,
        LinearFeet,
        Surface,
        Exact,
        FirstBigger,
        Parent
    }
}
