/*
 * Builds a newspaper rack from two brackets and six dowels, with a code that uses only the width.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor {
	public class LNB : ShelfAssembly {

		public override string GetProduct() {
			// Width 30 gives LNB30; depth has no effect on the code.
			return string.Format("LNB{0:00}", Width);
		}

		protected override void Build() {
			base.Build();

			Add(new PartReference(new NewsPaperBracket(), 0, 0, 0, 0, Offset, 0, 0, 0, 0));

			Add(new PartReference(new NewsPaperBracket(), 0, 0, 0, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

			// Across the six dowels the fourth argument falls by about 1.844 each time, from
			// 10.156 to 0.938, while the sixth rises by 2.25, from 0.942 to 12.192.
			Add(new PartReference(new Dowel(), RealWidth, 0, 0, 10.156f, Offset, 0.942f, 0, 0, 0));
			Add(new PartReference(new Dowel(), RealWidth, 0, 0, 8.313f, Offset, 3.192f, 0, 0, 0));
			Add(new PartReference(new Dowel(), RealWidth, 0, 0, 6.469f, Offset, 5.442f, 0, 0, 0));
			Add(new PartReference(new Dowel(), RealWidth, 0, 0, 4.625f, Offset, 7.692f, 0, 0, 0));
			Add(new PartReference(new Dowel(), RealWidth, 0, 0, 2.781f, Offset, 9.942f, 0, 0, 0));
			Add(new PartReference(new Dowel(), RealWidth, 0, 0, 0.938f, Offset, 12.192f, 0, 0, 0));
		}

	}
}
