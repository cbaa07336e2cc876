/*
 * Bulk N Roll variant of the GreenRak2 column, changing its parts list and its labels. Calculate
 * adds one GR.140.002 part for a front or a rear column. The 2D front drawing and the 3D render
 * each place the Bulk N Roll logo first and then a red Tortatia logo turned by -90. Every
 * placement is wrapped in a Save and Restore pair.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.GreenRak2.Components;
using Tortatia.Products.Shared;
using System.Drawing;

namespace Tortatia.Products.BulkNRoll.Components
{
	public class Column : GreenRak2.Components.Column
	{
		private const float LOGO_BULK_ROLL_LabelWidth = 8.756f;
		private const float LOGO_BULK_ROLL_LabelHeight = 1.37f;

		public override void Calculate(BOM quote)
		{
			// Front and rear add the same single part, and any other FrontRear value adds nothing.
			switch (FrontRear)
			{
				case FrontRearEnum.Front:
					quote.AddProduct(1, BOM.Format("GR.140.002"), "", Color, Material.MaterialEnum.Normal);
					break;

				case FrontRearEnum.Rear:
					quote.AddProduct(1, BOM.Format("GR.140.002"), "", Color, Material.MaterialEnum.Normal);
					break;
			}
		}

		protected override void DrawFrontLabel(IDrawer drawer)
		{
			DrawFrontBulkNRollLabel(drawer);
			DrawFrontTortatiaLabel(drawer);
		}

		private void DrawFrontTortatiaLabel(IDrawer drawer)
		{
			// Save and Restore keep this translate and rotation from reaching whatever is drawn
			// after the label.
			drawer.Save();
			drawer.Translate(12.5, 29.125);
			drawer.Rotate(-90d);
			drawer.DrawImage(TortatiaResources.LOGO_TORTATIA_RED, 14.566f, 3.248f);
			drawer.Restore();
		}

		private void DrawFrontBulkNRollLabel(IDrawer drawer)
		{
			drawer.Save();
            drawer.Translate(7.5, 41.069f);
			drawer.DrawImage(TortatiaResources.LOGO_BULK_ROLL, LOGO_BULK_ROLL_LabelWidth, LOGO_BULK_ROLL_LabelHeight);
			drawer.Restore();
		}

		protected override void RenderLabel(IDrawer3D drawer)
		{
			RenderBulkNRollLabel(drawer);
			RenderLabelTortatiaLabel(drawer);
		}

		private void RenderLabelTortatiaLabel(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetOrigin(-2.25, 27.125, 2.4, 0, 0, -90);
			// Uses the same logo size as the 2D front drawing.
			drawer.DrawImage(TortatiaResources.LOGO_TORTATIA_RED, 14.566f, 3.248f);
			drawer.Restore();
		}

		private void RenderBulkNRollLabel(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetOrigin(-7, 39.319f, 2.51, 0, 0, 0);
			drawer.DrawImage(TortatiaResources.LOGO_BULK_ROLL, LOGO_BULK_ROLL_LabelWidth, LOGO_BULK_ROLL_LabelHeight);
			drawer.Restore();
		}
	}
}
