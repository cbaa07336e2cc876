/*
 * Prices and draws a canopy top made of brackets only. Pricing adds a left and a right bracket per
 * face, the 3D view draws a laminated top with its wood top hidden, and the front view shows just
 * the bracket outline. The class turns off book supports, dividers, center back stops and
 * reference shelves, keeps wire book supports, and draws nothing in side view.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.Galrotor;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

using global::MoDraw.Core;

using ProductsNET;

using DrawingNET;

using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.Galrotor
{
   public class GalrotorTopBracketOnlyShelf : GalrotorShelf
   {
      public const string ID = "TOPBRACKETONLY";

      const float BRACKET_THICKNESS = 1.5f;

      /// <summary>
      /// The code carries the floored depth plus one as two digits; depth 12.5 gives "L13UWT2-LSF"
      /// and "L13UWT2-RSF". Quantities double for back-to-back sections, and no installation code
      /// is passed.
      /// </summary>
      public override void Calculate(BOM BOM, Section section)
      {
         var intDepth = MathService.Floor(Shelf.Depth);
         var color = section.GetSystem().GetShelvingColor();
         var qty = section.IsBackToBack() ? 2 : 1;
         var code = BOM.Format("L{0:00}UWT2-LSF", intDepth + 1);
         BOM.AddProduct(qty, code, "", color);
         code = BOM.Format("L{0:00}UWT2-RSF", intDepth + 1);
         BOM.AddProduct(qty, code, "", color);
      }

      public override IProduct2 CreateProduct()
      {
         var result = ProductsNET.Product.Create<TopLaminated>(this.Shelf.Width, this.Shelf.Depth, 0) as TopLaminated;
         result.ShowWoodTop(false);
         return result;
      }

      public override string Description()
      {
         return "BRACKET ONLY" + "\r\n" + "CANOPY TOP";
      }

      public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
      {
      }

      public override bool HasBookSupportOption()
      {
         return false;
      }

      public override bool HasCenterBackStopOption()
      {
         return false;
      }

      public override bool HasDividerOption()
      {
         return false;
      }

      public override bool HasReferenceShelfOption()
      {
         return false;
      }

      public override bool HasWireBookSupportOption()
      {
         return true;
      }

      /// <summary>
      /// The drawing is shifted by the shelf depth and turned 90 degrees about Z so it lines up
      /// with the shelf's axes. Its back color is set from the system's shelving color.
      /// </summary>
      public override void Render(IDrawer3D G3D)
      {
         var drawer = new Graphics3DDrawer(G3D);
         var color = Shelf.GetSection().GetSystem().GetShelvingColor();
         var product = CreateProduct() as TopLaminated;
         product.ShowWoodTop(false);
         var drawing = product.CreateDefaultDrawing() as Node;
         DrawingCommand.ApplyBackColor(drawing, ColorChart.GetMaterial(color).Color);
         G3D.Save();
         G3D.Translate(Shelf.Depth, 0, 0);
         G3D.Rotate(90, 0, 0, 1);
         drawing.Draw(drawer);
         G3D.Restore();
      }

      /// <summary>
      /// Draws a bar 1.5 thick and as long as the shelf depth, offset 1 to the right, with a 1.5
      /// square stacked on its left end.
      /// </summary>
      protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
      {
         G.DrawRectangle(X + 1, Y - BRACKET_THICKNESS, Shelf.Depth, BRACKET_THICKNESS, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
         G.DrawRectangle(X + 1, Y - BRACKET_THICKNESS - BRACKET_THICKNESS, BRACKET_THICKNESS, BRACKET_THICKNESS, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
      }

      protected override float GetShelfDepth(Section Section)
      {
         return Section.GetBaseShelfDepth();
      }
   }
}
