namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// The kind of value a property holds.
    /// </summary>
    public enum PropertyType
    {
        String,
        Text,
        Number,
        Integer,
        Quantity,
        Length,
        Inches,
        Bool,
        Boolean,
        Color,
        ArrayOfProperty
    }
}
