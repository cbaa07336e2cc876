/*
 * Handle type identified by the code HSMM, with nothing else added.
 */
namespace Tortatia.Products.Shared
{
	public class HandleShortSwivel : HandleAbstract
	{
		public const string Name = "HSMM";
	}

}
