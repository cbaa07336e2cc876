/*
 * Draws a card holder in 2D elevation and adds one item to a bill of materials. DrawElevationA
 * centers one box on the given span, or two boxes for double-faced holders, and only the first box
 * gets the circled label. Each box is drawn at the shared Y after a translate, and Save/Restore
 * keeps that transform from leaking.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoMoney;
using System.Drawing;

namespace Tortatia.Products.Shared
{
	/// <summary>
	/// Shared card holder drawer/calculator.
	/// 
	/// The Y sets the height at which the card holder is drawn.
	/// </summary>
	public class CardHolder
	{
		public bool IsDoubleFace;
		public float Y = 0;
		public void CalculateBOM(BOM quote)
		{
			quote.AddProduct(1, "L2CHA");
		}

		public void DrawElevationA(IGraphics2D drawer, float x, float width)
		{
			if (IsDoubleFace)
			{
				// The ±5.5 offsets put two 5-wide boxes 11 apart center to center, leaving a gap
				// of 6; for example, x=0 and width=100 give centers 44.5 and 55.5.
				DrawElevationA_Box(drawer, x + width / 2 - 5.5f, true);
				DrawElevationA_Box(drawer, x + width / 2 + 5.5f, false);
			}
			else
			{
				DrawElevationA_Box(drawer, x + width / 2, true);
			}
		}

		void DrawElevationA_Box(IGraphics2D drawer, float x, bool hasComment)
		{
			string comment = Globalization.GetDocumentText("CARD HOLDER");

			drawer.Save();
			drawer.Translate(x, Y);

			drawer.DrawRectangle(-5f/2, -3, 5, 3, Color.Black, Color.White);
			drawer.DrawRectangle(-5f/2, -5f/2, 5, 2, Color.Black, Color.White);

			// 讲解线
			if (hasComment && CanvasOptions.Main.ShowComments)
			{
				DrawingHelper.DrawCircledComment(drawer, 0, -3, 0, -1 - 4, comment);
			}
			drawer.Restore();
		}
	}
}
