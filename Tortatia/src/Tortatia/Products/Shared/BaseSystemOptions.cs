/*
 * Declares four string constants, each holding its own name as its value.
 */
namespace Tortatia.Products.Shared
{
    public class BaseSystemOptions
    {
        public const string Stationary = "Stationary";
        public const string FixableOnFloor = "FixableOnFloor";
        public const string CarriageDraggable = "CarriageDraggable";
        public const string HasNoShelvingOption = "HasNoShelvingOption";
    }
}
