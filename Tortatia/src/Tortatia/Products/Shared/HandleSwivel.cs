/*
 * Handle type with code HMM that raises an error for carriages 18 inches wide or narrower.
 */
using Foundation;

namespace Tortatia.Products.Shared
{
	public class HandleSwivel : HandleAbstract
	{
		public const string Name = "HMM";
		public override void Validate(Carriage carriage)
		{
			// Equality counts as too narrow, so a width of exactly 18 fails.
			if (carriage.GetCarriageWidth() <= 18)
			{
				Utils.Core.MessageManager.Instance.AddError(Globalization.GetText("You cannot use a standard Black Prow on a carriage <= 18\".  Use a Short Black Prow instead."));
			}
		}
	}

}
