/*
 * Adds the BOM for every carriage in the carriage rows in three passes. The first runs each
 * carriage's own calculator, the second adds panels for carriages without a column, and the third
 * adds the extras. Separate passes put all carriage products ahead of all panels and all extras.
 * CalculateCarriageExtra chains the anti-tip, lock key and spacer calculators, the front and back
 * panels, optional front bumpers and Lozier fixations.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public abstract class TelletraCarriagesCalculator : TelletraDecorator
	{
		public abstract TelletraCarriageCalculator GetCarriageCalculator(Carriage carriage);

		public abstract TelletraPanelCalculator GetPanelCalculator(Carriage carriage);

		public void Calculate(BOM quote)
		{
			var allRows = System().ManagerRows.GetRows(RowFilterEnum.CARRIAGE);
			foreach (var row in allRows)
				foreach (Carriage carriage in row.Carriages)
					GetCarriageCalculator(carriage).Calculate(quote);
			foreach (var row in allRows)
				foreach (Carriage carriage in row.Carriages)
					if (!carriage.HasColumn())
						GetPanelCalculator(carriage).Calculate(quote);
			foreach (var row in allRows)
				foreach (Carriage carriage in row.Carriages)
					CalculateCarriageExtra(quote, carriage);
		}

		public virtual void CalculateCarriageExtra(BOM quote, Carriage carriage)
		{
			TelletraAntiTipCalculator.Calculate(quote, carriage);
			TelletraLockKeyCalculator.Calculate(quote, carriage);
			GalrotorSpacerCalculator.Calculate(quote, carriage);
			carriage.FrontPanel.CalculateBOM(quote);
			carriage.BackPanel.CalculateBOM(quote);
			if (System().FrontBumpers)
			{
				CalculateFrontRearBumper(quote, carriage.GetCarriageWidth());
				if (System().GeneralOption.DualAccess)
				{
					// Dual access adds the same bumper set a second time.
					CalculateFrontRearBumper(quote, carriage.GetCarriageWidth());
				}
			}
			if (System().LozierShelving)
			{
				if (System().TargetCarriage)
				{
					CalculateTargetFixation(quote, carriage);
				}
				else
				{
					CalculateLozierFixation(quote, carriage);
				}
			}
		}

		private void CalculateFrontRearBumper(BOM quote, float carriageWidth)
		{
			// Two extra width units are added when TargetFrontBumpbers is set; a 24 carriage then
			// gets 26, which is formatted into both product codes.
			float bumperWidth = carriageWidth + (System().TargetFrontBumpbers ? 2 : 0);
			quote.AddProduct(1, global::ProductsNET.ProductAPI.Format("MOCFRBUMPK.{0:00}000.02", new object[]
			{
				bumperWidth
			}), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.AddProduct(1, global::ProductsNET.ProductAPI.Format("MOCBUMPCCOL.{0:00}000.02", new object[]
			{
				bumperWidth
			}), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateTargetFixation(BOM quote, Carriage carriage)
		{
			// One pack named by the section count, e.g. PACK.MOCSUPLOZIER.3SECT for three
			// sections.
			quote.AddProduct(1, string.Format("PACK.MOCSUPLOZIER.{0}SECT", carriage.Sections.Count), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateLozierFixation(BOM quote, Carriage carriage)
		{
			// With 3 sections: 4 uprights, 2 left and 2 right supports, and 2 center supports on
			// each of the 2 inner uprights, giving 4. That makes 2 + 2 + 2 * 4 = 12 bolts and 12
			// nuts, plus 2 screws, or 4 when double-faced.
			int uprightCount = carriage.Sections.Count + 1;
			int centerSupportCount = 2 * (uprightCount - 2);
			int leftSupportCount = 2;
			int rightSupportCount = 2;
			quote.AddProduct(leftSupportCount, "MOCSUPLOZIER.LH", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.AddProduct(rightSupportCount, "MOCSUPLOZIER.RH", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.AddProduct(centerSupportCount, "MOCSUPLOZIERCC", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			int boltCount = leftSupportCount + rightSupportCount + 2 * centerSupportCount;
			int nutCount = leftSupportCount + rightSupportCount + 2 * centerSupportCount;
			int screwCount = (carriage.IsDoubleFace ? 4 : 2);
			quote.AddProduct(boltCount, "D11.051.357", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.AddProduct(nutCount, "D17.151.007", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			quote.AddProduct(screwCount, "D19.377.205", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}
	}
}
