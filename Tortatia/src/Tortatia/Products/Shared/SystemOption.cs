/*
 * Holds a chosen value as text and an existence flag.
 */
namespace Tortatia.Products.Shared
{
    public class SystemOption : Utils.AddIns.BaseObject
    {
        public string Choice;

        public bool Exists;
    }
}
