/*
 * A carriage decorator whose Calculate is virtual and empty, so it adds nothing unless overridden.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{

public class TelletraPanelCalculator : CarriageDecorator
{
	public virtual void Calculate(BOM BOM)
	{
	}
}
}
