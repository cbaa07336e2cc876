/*
 * The bud cart's drying pans, added to the BOM in PanQuantity and drawn stacked downward from a
 * height of 67.935 in both the 3D and front views, which share the same spacing rule.
 */
using System;
using Foundation;
using Tortatia.MoMoney;
using Tortatia.Products;
using MoDraw;
using Foundation.Drawing;
using Foundation.Drawing3D;

namespace Tortatia.Products.BudCart
{
	public class DryingPan : Product
	{
		public const float Height = 1.5f;
		public const float Width = 18;
		public const float Depth = 32;
		public const int AvailableSpots = 19;

		public int PanQuantity { get; set;  }

		public override void Calculate(BOM quote)
		{
			quote.AddProduct(this.PanQuantity, BOM.Format("D29.101.001"), "", "", Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// Each pan steps down by the average gap. Once the running total plus one more gap would
		/// pass 30, a single step is one larger, and every step after it goes back to the average.
		/// Example: 5 pans give a gap of 9, so the steps are 9, 9, 9, 10 and 9, putting pans 9, 18,
		/// 27, 37 and 46 below the start.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.Translate(0, 0, 67.935);

			float averageDelta = GetAverageDelta();
			float totalDelta = 0;

			bool done = false;

			for (int tier = 0; tier < PanQuantity; tier++)
			{
				float delta = GetDelta(totalDelta, averageDelta);

				var translation = done ? averageDelta : delta;
				drawer.Translate(0, 0, -translation);
				RenderPan(drawer);

				if (delta != averageDelta)
				{
					done = true;
				}

				totalDelta += translation;
			}

			drawer.Restore();
		}

		public void RenderPan(IDrawer3D drawer)
		{
			drawer.Save();

			drawer.Translate(1.375, 0.5, 0);
			drawer.DrawCube(Width, Depth, Height);

			drawer.Restore();
		}

		/// <summary>
		/// Spreads the 19 spots over the pans and rounds down, then uses 3 per spot. Example: 5
		/// pans give floor(3.8) = 3, so the gap is 9.
		/// </summary>
		float GetAverageDelta()
		{
			var number = Math.Floor(AvailableSpots / (float)PanQuantity);
			return (float)(number * 3);
		}

		float GetDelta(float totalDelta, float averageDetla)
		{
			float max = 30;

			if (totalDelta + averageDetla > max)
			{
				return averageDetla + 1;
			}

			return averageDetla;
		}

		/// <summary>
		/// Uses the same stepping as Render, drawn in 2D.
		/// </summary>
		public override void DrawFront(IDrawer drawer)
		{
			drawer.Save();
			drawer.Translate(0, 67.935);
		
			float averageDelta = GetAverageDelta();
			float totalDelta = 0;

			bool done = false;

			for (int tier = 0; tier < PanQuantity; tier++)
			{
				var delta = GetDelta(totalDelta, averageDelta);

				var translation = done ? averageDelta : delta;
				drawer.Translate(0, -translation);
				drawer.DrawRectangle(1.375, 0, Width, Height);
				if (delta != averageDelta)
				{
					done = true;
				}

				totalDelta += translation;
			}

			drawer.Restore();
		}
	}
}
