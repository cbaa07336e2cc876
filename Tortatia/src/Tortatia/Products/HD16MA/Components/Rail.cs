/*
 * Models one floor rail of a given Length and RailType. GetSubRails splits the length into pieces
 * of at most 47, and Calculate and Render both work from that split. Each piece becomes one part
 * line whose pattern depends on the rail type, and one cube laid end to end. The plan view draws
 * one unbroken rectangle.
 */
using System.Collections.Generic;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class Rail : Product
    {
		public const double  Height = 3.0 / 8.0;
		public const double  Depth = 3.5;

		public HD16MASystem.RailTypeEnum RailType { get; set; }
        public double Length { get; set; }

		/// <summary>
		/// Takes 47 while at least 71 remains or exactly 47 remains. A remainder between 47 and 71
		/// becomes 24 plus the rest, and anything smaller is kept as is. So 100 gives 47, 24, 29.
		/// Zero gives an empty list, and 47 gives just one 47.
		/// </summary>
		private List<double> GetSubRails(double length)
		{
			double minSize = 24;
			double maxSize = 47;


			List<double> sizes = new List<double>();
			double remaining = length;

			while (true)
			{
				if (remaining == maxSize ||  remaining >= (minSize + maxSize))
				{
					sizes.Add(maxSize);

					remaining -= maxSize;
                    continue;
				}

				if (remaining > maxSize)
				{
					sizes.Add(minSize);
					remaining -= minSize;

					sizes.Add(remaining);

					break;
				}

				if (remaining != 0)
				{
					sizes.Add(remaining);
				}
                break;
			}

			return sizes;
		}

		public override void Calculate(BOM quote)
		{

			// A RailType outside the three cases adds no parts.
			switch (RailType)
			{
				case HD16MASystem.RailTypeEnum.Embedded:
					CalculateEmbedded(quote);
					break;
				case HD16MASystem.RailTypeEnum.TopMounted:
					CalculateTopMounted(quote);
					break;
				case HD16MASystem.RailTypeEnum.Seismic:
					CalculateSeismic(quote);
					break;
			}
		}

		private void CalculateEmbedded(BOM quote)
		{
			foreach (double length in GetSubRails(Length))
			{
				quote.AddProduct(1, BOM.Format("SR32.465.{0:0000_8TH}P", length), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			}
		}

		/// <summary>
		/// Top-mounted rails share the embedded part pattern; only seismic rails differ.
		/// </summary>
		private void CalculateTopMounted(BOM quote)
		{
			foreach (double length in GetSubRails(Length))
			{
				quote.AddProduct(1, BOM.Format("SR32.465.{0:0000_8TH}P", length), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			}
		}

		private void CalculateSeismic(BOM quote)
		{
			foreach (double length in GetSubRails(Length))
			{
				quote.AddProduct(1, BOM.Format("SR32.308.{0:0000_8TH}P", length), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);

			}

		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			Place(drawer);
			// Centres the rail depth on the placement Y. Moving the origin by each piece's length
			// makes the pieces abut.
			drawer.Translate(0, -Depth / 2, 0);

			foreach (double length in GetSubRails(Length))
			{
				drawer.DrawCube(length, Depth, Height);
				drawer.Translate(length, 0, 0);
			}

			drawer.Restore();
		}

		public override void Draw(IDrawer drawer)
		{
			drawer.Save();
			PlaceLayout(drawer);

			drawer.Translate(0, -Depth / 2);
			drawer.SetBackColor(Color.White);
			drawer.DrawFillRectangle(0, 0, Length, Depth);

			drawer.Restore();
		}
	}
}
