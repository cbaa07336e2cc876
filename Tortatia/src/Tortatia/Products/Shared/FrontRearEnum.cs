namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Front is 0, so an unset field of this type reads as Front.
    /// </summary>
    public enum FrontRearEnum
    {
        Front,
        Rear,
    }
}
