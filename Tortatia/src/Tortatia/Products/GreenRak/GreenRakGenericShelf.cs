/*
 * Shared behaviour for GreenRak shelves. For every drawing, costing or product-code request,
 * CreateShelf builds a new design-library product. It fills that product's properties from the
 * current shelf, the shelf above it and the chosen options, and the caller then hands drawing or
 * costing to it. Subclasses supply only the product to create. Each pot and lighting choice is
 * split into a flag for including it in materials and a flag for showing it in drawings. A
 * SmartDrain tray is checked against its two supported sizes both in Validate and before it is
 * added to the bill of materials.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Config;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.GreenRak
{
    public abstract class GreenRakGenericShelf : AbstractShelf
    {
        /// <summary>
        /// These keys are returned by the option dictionaries and compared with the chosen option
        /// in the switches below, so both uses must keep the same strings.
        /// </summary>
        private const string LightsShowAndMaterial = "Lights_ShowAndMaterial";
        private const string LightsShowOnly = "Lights_ShowOnly";
        private const string PotsShowAndMaterial = "Pots_ShowAndMaterial";
        private const string PotsShowOnly = "Pots_ShowOnly";
        private const string PotsSmartDrainShowAndMaterial = "Pots_SmartDrainShowAndMaterial";

        protected GreenRakGenericShelf()
        {
            PrivateName = "Light-Duty Beam";
            PrivateShortName = "Light-Duty";
            PrivateDescription = "LIGHT-DUTY BEAM";
            PrivateThickness = 4f;
            PrivateHeight = 4f;

            ImageLink = "Tortatia/Resources/Shelves/GrowRak.png";
        }

        /// <summary>
        /// Called on every CreateShelf, so each request gets a newly configured product.
        /// </summary>
        protected abstract ProductRef CreateMoDesignerProduct();

        /// <summary>
        /// Adds the shelf product's own lines first, then a SmartDrain tray when that pot choice is
        /// active.
        /// </summary>
        public override void Calculate(BOM quote, Section section)
        {
            CreateShelf().Calculate(quote);
            if (HasSmartDrain())
            {
                CalculateSmartDrain(quote);
            }
        }

        /// <summary>
        /// An unsupported size adds nothing here; the user-facing error comes from Validate.
        /// </summary>
        private void CalculateSmartDrain(BOM quote)
        {
            if (IsValidSmartDrain())
            {
                // The part code is formatted from the depth and the full shelf width, not from the
                // reduced model width.
                quote.AddProduct(1, BOM.Format("C16.253.{0:8TH}.{1:0000_8TH}", Shelf.Depth, Shelf.Width));
            }
        }

        /// <summary>
        /// Places the side view 24 across and at the shelf's position before the product draws
        /// itself.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            var product = CreateShelf();

            drawer.Save();
            drawer.Translate(24, Shelf.Position);
            product.DrawSide(new MoDesignerDrawer2D(drawer));
            drawer.Restore();
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            return new float[] { 42, 48 };
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var result = new GenericCollection<ShelfSupportOption>();
            result.Add(ShelfSupportOption.GreenRakDefault());
            return result;
        }

        /// <summary>
        /// These widths become 48 and 96 once CreateShelf takes 2.25 off for the model.
        /// </summary>
        public override GenericCollection<float> GetAvailableWidths()
        {
            var result = new GenericCollection<float>();
            result.Add(50.25f);
            result.Add(98.25f);
            return result;
        }

        public override Dictionary<string, string> GetLightingOptions()
        {
            return new Dictionary<string, string> {
                { LightsShowAndMaterial,  "Heliospectra (drawings + materials)"},
                { LightsShowOnly             ,  "Heliospectra (drawings only)"}
            };
        }

        public override Dictionary<string, string> GetPotOptions()
        {
            return new Dictionary<string, string> {
                { PotsSmartDrainShowAndMaterial   ,  "SmartDrain Plug&Grow Tray (drawings + materials)"},
                { PotsShowAndMaterial             ,  "ABS Tray (drawings + materials)"},
                { PotsShowOnly                    ,  "ABS Tray (drawings only)"}
            };
        }

        public override bool HasPotOption()
        {
            return true;
        }

        public override bool HasWireMeshDeckingOption()
        {
            return true;
        }

        /// <summary>
        /// Wraps the platform drawer in the design-library adapter and draws a newly built product.
        /// </summary>
        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            var product = CreateShelf();

            Render(new MoDesignerDrawer3D(drawer), product);
        }

        /// <summary>
        /// Centres the front view on the shelf depth at the shelf's height.
        /// </summary>
        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            var product = CreateShelf();

            drawer.Save();
            drawer.Translate(Shelf.Depth / 2.0f, Shelf.Position);
            product.DrawFront(new MoDesignerDrawer2D(drawer));
            drawer.Restore();
        }

        /// <summary>
        /// Costs the shelf into a throwaway Quote and takes the first line's product code, or an
        /// empty string when there is none.
        /// </summary>
        protected override string ProductCode()
        {
            var quote = new Quote();
            CreateShelf().Calculate(quote);
            return quote.Lines.FirstOrDefault()?.Product ?? "";
        }

        /// <summary>
        /// For a shelf at 40 with the next shelf at 60, lightHeight is 60 - 40 + 1 = 21. For a top
        /// shelf at 80 in a section 96 high, it is 92 - 80 + 1 = 13.
        /// </summary>
        private ProductRef CreateShelf()
        {
            var theGroupShelf = Shelf.GetSection().GetGroupShelf();
            var product = CreateMoDesignerProduct();

            Shelf aboveShelf = theGroupShelf.GetNextShelf(Shelf);

            var color = Shelf.GetColor();

            float topShelfPosition;
            // With no shelf above, the ceiling is the section's shelving height less 4.
            if (aboveShelf == null)
            {
                topShelfPosition = Shelf.GetSection().ShelvingHeight.Value - 4;
            }
            else
            {
                topShelfPosition = aboveShelf.Position;
            }

            float lightHeight = topShelfPosition - Shelf.Position + 1;

            product.InitializeDefaultProperties();
            // The model width is 2.25 less than the shelf width; IsValidSmartDrain relies on the
            // same offset.
            product.SetProperty("Width", Shelf.Width - 2.25);
            product.SetProperty("Depth", Shelf.Depth);
            product.SetProperty("IsBase", Shelf.IsBottomShelf());
            product.SetProperty("HasLights", HasLights());
            product.SetProperty("HasMeshes", HasWireMeshDecking);
            product.SetProperty("HasPots", HasPots());
            product.SetProperty("ShowPots", ShowPots());
            product.SetProperty("ShowPlant", ShowPlant());
            product.SetProperty("ShowLights", ShowLights());
            product.SetProperty("LightHeight", lightHeight);
            // The colour is wrapped in double quotes, so the property receives a quoted string.
            product.SetProperty("Color", "\"" + color + "\"");

            return product;
        }

        /// <summary>
        /// Only the drawings-and-materials choice adds lights to the materials; the drawings-only
        /// choice does not.
        /// </summary>
        private bool HasLights()
        {
            if (!HasLighting)
            {
                return false;
            }

            switch (Shelf.LightingOption.Choice)
            {
                case LightsShowAndMaterial: return true;
                case LightsShowOnly: return false;
                default: return false;
            }
        }

        /// <summary>
        /// True only for the ABS tray with materials. The SmartDrain tray returns false because
        /// CalculateSmartDrain adds it separately.
        /// </summary>
        private bool HasPots()
        {
            if (Shelf.IsTop)
            {
                return false;
            }

            if (!HasPot)
            {
                return false;
            }

            switch (Shelf.PotOption.Choice)
            {
                case PotsShowAndMaterial: return true;
                case PotsSmartDrainShowAndMaterial: return false;
                case PotsShowOnly: return false;
                default: return false;
            }
        }

        /// <summary>
        /// A Right closing side moves to the far corner and turns 180° about z, so the shelf faces
        /// the other way; Left and any other value draw without this flip. Both cases then shift by
        /// the depth and 2.125 and turn 90° before the product draws.
        /// </summary>
        private void Render(Tortatia.MoDesigner.Drawing.IDrawer3D drawer, ProductRef productRef)
        {
            var carriage = Shelf.GetSection().Carriage;

            drawer.Save();

            var closingSide = Shelf.ClosingSide.Value;

            switch (closingSide)
            {
                case ClosingSide.Side.Left: { }
                    break;

                case ClosingSide.Side.Right:
                    {
                        drawer.Translate(Shelf.Depth, Shelf.Width, 0);
                        drawer.RotateXyz(0d, 0d, 180d);
                    }
                    break;
            }

            drawer.Translate(Shelf.Depth, 0f, 0f);
            drawer.Translate(0, 2.125, 0);
            drawer.RotateXyz(0d, 0d, 90d);
            productRef.DrawThreeD(drawer);

            drawer.Restore();
        }

        /// <summary>
        /// Either lighting choice shows lights in drawings, unlike HasLights.
        /// </summary>
        private bool ShowLights()
        {
            if (!HasLighting)
            {
                return false;
            }

            switch (Shelf.LightingOption.Choice)
            {
                case LightsShowAndMaterial: return true;
                case LightsShowOnly: return true;
                default: return false;
            }
        }

        /// <summary>
        /// A plant is drawn exactly when pots are drawn.
        /// </summary>
        private bool ShowPlant()
        {
            return ShowPots();
        }

        /// <summary>
        /// All three pot choices draw pots, but a top shelf never does.
        /// </summary>
        private bool ShowPots()
        {
            if (Shelf.IsTop)
            {
                return false;
            }

            if (!HasPot)
            {
                return false;
            }

            switch (Shelf.PotOption.Choice)
            {
                case PotsShowAndMaterial: return true;
                case PotsSmartDrainShowAndMaterial: return true;
                case PotsShowOnly: return true;
                default: return false;
            }
        }

        /// <summary>
        /// SmartDrain size is the only check made here.
        /// </summary>
        public override void Validate()
        {
            ValidateSmartDrain();
        }

        private void ValidateSmartDrain()
        {
            if (!HasSmartDrain())
            {
                return;
            }

            if (IsValidSmartDrain())
            {
                return;
            }

            var width = Foundation.UnitSystem.Measure.Format(Shelf.Width);
            var depth = Foundation.UnitSystem.Measure.Format(Shelf.Depth);
            var s = "SmartDrain does not exists in this dimension : {0}D x {1}W)";
            var message = string.Format(s, depth, width);

            // Reports an error instead of throwing; Calculate then just leaves the tray out.
            MessageManager.Instance.AddError(message);
        }

        private bool HasSmartDrain()
        {
            // ShowPots covers the top-shelf and pot-option checks and is true for the SmartDrain choice.
            if (!ShowPots())
            {
                return false;
            }

            return Shelf.PotOption.Choice == PotsSmartDrainShowAndMaterial;
        }

        private bool IsValidSmartDrain()
        {
            // Compares the model width (2.25 less than the shelf width): only 48 by 48 and 48 by 96
            // pass, i.e. the offered widths 50.25 and 98.25 at depth 48.
            if (Shelf.Depth == 48 && Shelf.Width - 2.25f == 48)
            {
                return true;
            }

            // 50.25, 98.25 and 2.25 are exact in binary, so for the offered widths the float
            // subtraction gives exactly 48 or 96.
            if (Shelf.Depth == 48 && Shelf.Width - 2.25f == 96)
            {
                return true;
            }

            return false;
        }
    }
}
