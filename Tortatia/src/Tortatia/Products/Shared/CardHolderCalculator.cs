/*
 * A static calculation entry point for card holders that receives the BOM and the system.
 */
using Foundation;
using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
	public class CardHolderCalculator
	{
		public static void Calculate(BOM BOM, BaseSystem system)
		{
		}
	}
}
