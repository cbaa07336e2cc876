namespace Tortatia.Products.Dalmeto;

/// <summary>
/// None is the first member, so an unset field of this type reads as None.
/// </summary>
public enum RackingSupplierEnum
{
    None,
    Others,
    Tortatia,
}
