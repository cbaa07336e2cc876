/*
 * Handle type with code "HNONE" that overrides nothing from HandleAbstract.
 */
namespace Tortatia.Products.Shared
{
    public class HandleNone : HandleAbstract
    {
        public const string Name = "HNONE";

        public HandleNone()
        {
        }
    }
}
