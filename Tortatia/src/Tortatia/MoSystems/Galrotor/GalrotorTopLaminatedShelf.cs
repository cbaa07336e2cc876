/*
 * Prices and draws a canopy top that carries a laminated wood top. Pricing adds left and right
 * brackets per face, and adds wire book support parts when the section uses W or V types. The
 * description either says the wood top is not provided or names the wood top code built by
 * GetProduct from carriage sizes. Book supports, dividers, center back stops and reference shelves
 * are off, while wire book supports stay on.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;

using Tortatia.Config;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

using System.Drawing;

using global::MoDraw.Core;

using ProductsNET;
using Tortatia.MoClient;

using DrawingNET;
using AlsaRo.Galrotor;

using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.Galrotor
{
   public class GalrotorTopLaminatedShelf : GalrotorShelf
   {
      public const string ID = "TOPLAMINATED";

      const float BRACKET_THICKNESS = 1.5f;
      const float THICKNESS = 19f / 16;
      public const float WOOD_THICKNESS = 19f / 16;

      /// <summary>
      /// Bracket codes use the floored depth plus one; depth 15.2 gives "L16UWT2-LSF" and
      /// "L16UWT2-RSF". Quantities double for back-to-back sections.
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

         // Wire book parts are coded by section height. A double-face, back-to-back section takes
         // 4 of them, any other takes 2, with no installation code or color.
         if (section.HasWireBookWorV())
         {
            code = ProductAPI.Format("19.260.442.{0:00}", section.Height);
            if (section.IsDoubleFace() && section.IsBackToBack())
            {
               BOM.AddProduct(4, code, "", "");
            }
            else
            {
               BOM.AddProduct(2, code, "", "");
            }
         }
      }

      public override ProductsNET.IProduct2 CreateProduct()
      {
         var result = ProductsNET.Product.Create<TopLaminated>(this.Shelf.Width, this.Shelf.Depth, 0);
         return result;
      }

      /// <summary>
      /// When wood tops are switched off for the client, the fixed message is shown and no code is
      /// computed.
      /// </summary>
      public override string Description()
      {
         if (MoClientAccess.NoWoodTops)
         {
            return MoDrawMessages.WoodTopNotProvided;
         }

         return MoDrawMessages.GetWoodTopNotProvidedMessage(GetProduct(Shelf.GetSection().Carriage));
      }

      public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
      {
         G.DrawRectangle(X, Y, Shelf.Width, THICKNESS, Color.Black, Color.LightGray);
      }

      /// <summary>
      /// Adds the extra panel width to the carriage width, plus 6/8 on double-face or 3/8 on
      /// single-face carriages; a single-face carriage 24 wide with no extras gives 24.375. The
      /// letter is "B" when the highest shelving height is 66 or less, and "2" otherwise.
      /// </summary>
      public static string GetProduct(Tortatia.Products.Shared.Carriage carriage)
      {
         var width = carriage.GetCarriageWidth();
         width += carriage.GetExtraPanelWidth();
         width += carriage.IsDoubleFace ? 6f / 8 : 3f / 8;

         return ProductAPI.Format("TWL{0}.118.{1:8TH}.{2:0000_8TH}.01", carriage.GetHighestShelvingHeight() <= 66 ? "B" : "2", width, carriage.GetCarriageLength2());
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
      /// Same placement as the bracket-only top, but the wood top is hidden only in this view;
      /// CreateProduct returns it visible.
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
      /// The third rectangle is the top slab, starting 1 before the bracket and running 2 past the
      /// depth so it overhangs by 1 on each side.
      /// </summary>
      protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
      {
         G.DrawRectangle(X + 1, Y - BRACKET_THICKNESS, Shelf.Depth, BRACKET_THICKNESS, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
         G.DrawRectangle(X + 1, Y - BRACKET_THICKNESS - BRACKET_THICKNESS, BRACKET_THICKNESS, BRACKET_THICKNESS, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
         G.DrawRectangle(X - 1, Y, Shelf.Depth + 2, THICKNESS, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
      }

      protected override float GetShelfDepth(Section Section)
      {
         return Section.GetBaseShelfDepth();
      }
   }
}
