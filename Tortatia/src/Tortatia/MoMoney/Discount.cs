/*
 * Serializable discount entry whose Description is fetched by its Group.
 */
using System;

namespace Tortatia.MoMoney
{
	[Serializable]
	public class Discount
	{
		public string Group;
		public float Total;
		public float Value;

		public string Description()
		{
			return DiscountName.GetDescription(Group);
		}
	}
}
