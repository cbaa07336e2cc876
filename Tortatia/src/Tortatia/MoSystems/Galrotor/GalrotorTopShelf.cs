/*
 * Prices and draws a canopy top shelf that is also its own IProduct2. CreateProduct copies the
 * shelf's width and depth into this object and returns it. CreateDefaultDrawing then lays a plain
 * shelf between two brackets. Pricing and the description both come from GetTopShelfProducts,
 * which picks single codes or one combined code from face count, shelving height and the side
 * panel widths.
 */
namespace Tortatia.MoSystems.Galrotor;

using global::System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using global::ProductsNET;

using Tortatia.Config;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;

using Utils.Core;

using DrawingNET;
using Section = Tortatia.Products.Shared.Section;

public class GalrotorTopShelf : GalrotorShelf, IProduct2
{
   public const string ID = "ACT";
   private const float DefaultThickness = 1.5f;

   /// <summary>
   /// The stored thickness is 2, while the zones and drawings below use DefaultThickness 1.5.
   /// </summary>
   public GalrotorTopShelf()
   {
      SetThickness(2);
   }

   /// <summary>
   /// Each code becomes one unit with installation "RAYON" in the system's shelving color.
   /// </summary>
   public override void Calculate(BOM quote, Section section)
   {
      foreach (var item in GetTopShelfProducts(section))
      {
         quote.AddProduct(1, item, "RAYON", section.GetSystem().GetShelvingColor());
      }
   }

   /// <summary>
   /// Copies Shelf's size into Width and Depth, which GetShelfWidth, the offsets and
   /// CreateDefaultDrawing read; call it before drawing.
   /// </summary>
   public override IProduct2 CreateProduct()
   {
      Width = Shelf.Width;
      Depth = Shelf.Depth;
      Height = 0;
      return this;
   }

   /// <summary>
   /// Both zones hang below the origin. The front zone is 1.5 deep, and the side zone adds 1.25 of
   /// bracket for 2.75.
   /// </summary>
   public override RectangleF GetZone(bool isSide)
   {
      if (!isSide)
      {
         return new RectangleF(0, 0 - DefaultThickness, 1, DefaultThickness);
      }
      else
      {
         return new RectangleF(0, 0 - (1.25f + DefaultThickness), 1, 1.25f + DefaultThickness);
      }
   }

   /// <summary>
   /// Each unique code on its own line, followed by "CANOPY TOP".
   /// </summary>
   public override string Description()
   {
      return GetTopShelfProductsDescription(this.Shelf.GetSection()) + "CANOPY TOP";
   }

   public override void DrawSide(IGraphics2D g, float x, float y, float width, float depth)
   {
      g.DrawRectangle(x, y - DefaultThickness, Shelf.Width, DefaultThickness, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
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
   /// A double-face carriage with shelving height 66 or less gets an extra 0.25 thick box spanning
   /// both depths plus 2, matching the combined ACTD code.
   /// </summary>
   public override void Render(IDrawer3D g3D)
   {
      var drawer = new Graphics3DDrawer(g3D);
      var color = this.Shelf.GetSection().GetSystem().GetShelvingColor();
      var drawing = this.CreateProduct().CreateDefaultDrawing();
      if (this.Shelf.GetSection().Carriage.IsDoubleFace && this.Shelf.GetSection().ShelvingHeight.Value <= 66)
      {
         drawing.DrawBox(0, 0, 0, this.Shelf.Width, this.Shelf.Depth * 2 + 2, 0.25f);
      }
      DrawingCommand.ApplyBackColor(drawing, ColorChart.GetMaterial(color).Color);
      g3D.Save();
      g3D.Translate(Shelf.Depth, 0, 0);
      g3D.Rotate(90, 0, 0, 1);
      ((Node)drawing).Draw(drawer);
      g3D.Restore();
   }

   /// <summary>
   /// Needs Width and Depth set first. The shelf is 11/16 narrower than Width and starts at the
   /// 11/32 left offset. The right bracket sits at the right offset and the left bracket sits its
   /// own width left of the shelf. The whole group is lowered by 1.5 so its top is at zero.
   /// </summary>
   public Drawing CreateDefaultDrawing()
   {
      var drawing = new Drawing();
      var bracket0 = new UABracket();
      var shelf0 = new AlsaRo.Galrotor.PlainShelf();
      var bracket1 = new UABracket();
      shelf0.SetSize(GetShelfWidth(), Depth, 0);
      shelf0.Size.Height = DefaultThickness;
      bracket0.SetSize(0, Depth, 0);
      bracket1.SetSize(0, Depth, 0);
      drawing.PushContext();
      drawing.Translate(0, 0, -DefaultThickness);
      drawing.AddDrawing(bracket1.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
      drawing.AddDrawing(shelf0.CreateDefaultDrawing(), GetLeftOffset(), 0, 0);
      drawing.AddDrawing(bracket0.CreateDefaultDrawing(), GetLeftOffset() - bracket0.Size.Width, 0, 0);
      drawing.PopContext();
      return drawing;
   }
   protected override void DrawFrontStandard(IGraphics2D g, float x, float y, float depth)
   {
      g.DrawRectangle(x + 1, y - DefaultThickness, Shelf.Depth, DefaultThickness, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
      g.DrawRectangle(x + 1, y - DefaultThickness - DefaultThickness, 1.5f, 1.5f, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
   }

   protected override float GetShelfDepth(Section section)
   {
      return section.GetBaseShelfDepth();
   }

   /// <summary>
   /// Side depths are base depth plus that side's extra panel plus 1; base 12 with no extras gives
   /// 13 each. A double-face carriage taller than 66 inches, or one with unequal sides, gets one
   /// code per side. Otherwise it gets one ACTD code at 13 + 13 + 0.375 = 26.375. A single-face
   /// carriage uses carriage width plus both extras minus 1, with "UL" added at 66 inches or less.
   /// </summary>
   private static GenericCollection<string> GetTopShelfProducts(Section section)
   {
      var result = new GenericCollection<string>();
      var carriageWidth = section.Carriage.GetCarriageWidth();
      var bookCode = GalrotorShelving.GetWireBookCode(section);
      var leftExtraWidth = section.Carriage.GetExtraPanelWidthLeft();
      var rightExtraWidth = section.Carriage.GetExtraPanelWidthRight();
      var bothExtraWidth = section.Carriage.GetExtraPanelWidthBoth();
      var sideExtrasMatch = leftExtraWidth.Equals(rightExtraWidth);
      var sectionHeight = GenericService.Fix(section.Height);
      var baseShelfDepth = section.Carriage.GetBaseShelfDepth(false);
      var leftShelfDepth = GenericService.Fix(baseShelfDepth + leftExtraWidth + 1);
      var rightShelfDepth = GenericService.Fix(baseShelfDepth + rightExtraWidth + 1);
      if (section.Carriage.IsDoubleFace)
      {
         if (section.ShelvingHeight.Value > 66 || !sideExtrasMatch)
         {
            result.Add(BOM.Format("ACTS{0:8TH}.{1:8TH}{2}A", sectionHeight, leftShelfDepth, bookCode));
            result.Add(BOM.Format("ACTS{0:8TH}.{1:8TH}{2}A", sectionHeight, rightShelfDepth, bookCode));
         }
         else
         {
            var combinedDepth = leftShelfDepth + rightShelfDepth + 0.375f;
            result.Add(BOM.Format("ACTD{0:8TH}.{1:8TH}{2}A", sectionHeight, combinedDepth, bookCode));
         }
      }
      else
      {
         var depthAdjust = 1f;
         var finalDepth = GenericService.Fix(carriageWidth + bothExtraWidth - depthAdjust);
         if (section.ShelvingHeight.Value > 66)
         {
            result.Add(BOM.Format("ACTS{0:8TH}.{1:8TH}{2}A", sectionHeight, finalDepth, bookCode));
         }
         else
         {
            result.Add(BOM.Format("ACTS{0:8TH}.{1:8TH}UL{2}A", sectionHeight, finalDepth, bookCode));
         }
      }
      return result;
   }

   /// <summary>
   /// Equal codes, such as the two sides of a matching tall double-face top, appear once.
   /// </summary>
   private static string GetTopShelfProductsDescription(Section section)
   {
      var sb = new global::System.Text.StringBuilder();
      var products = new Utils.Core.GenericCollection<string>();
      products.AddRangeUnique(GetTopShelfProducts(section));
      foreach (var item in products)
      {
         sb.AppendLine(item);
      }
      return sb.ToString();
   }
}
