/*
 * Defines a perforated top shelf. Configure adjusts the support option chosen for a section,
 * producing a new QST product sized from the shelf and carrying its wire book support settings.
 * Calculate adds one bill-of-materials line per shelf, and ProductCode builds its code from the
 * width, depth and a suffix that SmartShelfShelving looks up for this Id. Six support options are
 * offered, and Configure replaces the chosen one in place according to drawers, shelving height
 * and welded frames.
 */
using Tortatia.MoMoney;
using AlsaRo.SmartShelf;
using Foundation.Drawing3D;
using ProductsNET;
using System;
using Utils.Core;
using Tortatia.Products.Shared;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTPSmartShelfShelf : SmartShelfShelf
    {
        /// <summary>
        /// This value is passed to SmartShelfShelving.GetSuffix, so the suffix lookup uses it
        /// rather than the short name set in the constructor.
        /// </summary>
        public const string Id = "QSPT";
        
        public QSTPSmartShelfShelf()
        {
            PrivateName = "QSTP Perforated Top Shelf";
            PrivateShortName = "QSTP";
            PrivateDescription = "PERFORATED TOP SHELF";
            PrivateThickness = 0.75f;
        }

        public override void Calculate(BOM BOM, Section Section)
        {
            // Adds a quantity of 1, with the shelving colour read from the section's system.
            BOM.AddProduct(1, ProductCode(), GetInstallationCode(Section), Section.GetSystem().GetShelvingColor());
        }

        public override void Configure(Section section, ShelfSupportOption supportOption)
        {
            // Reads the shelving height and the welded-frames flag from the section and its
            // system. ShelvingHeight.Value throws if the height has no value.
            Configure(supportOption, section.ShelvingHeight.Value, section.GetSystem().GeneralOption.WeldedFrames);
        }

        public override IProduct2 CreateProduct()
        {
            var Product = new QST();
            Product.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            // Wire book support is copied from the shelf, including its count and choice, so the
            // product matches what the user configured.
            Product.WireBookOption.Configure(Shelf.HasWireBookSupport(), Shelf.WireBookSupportOption.Count, Shelf.WireBookSupportOption.Choice);

            return Product;
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            // Supported, hooked, full-depth and cabinet-style variants. Configure may replace the
            // chosen one.
            return new GenericCollection<ShelfSupportOption>
            {
                ShelfSupportOption.BackToBackSupported(),
                ShelfSupportOption.BackToBackHooked(),
                ShelfSupportOption.FullDepthHooked(),
                ShelfSupportOption.FullDepthSupported18(),
                ShelfSupportOption.FullDepthSupported20(),
                ShelfSupportOption.CabinetStyleHooked()
            };
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        public override bool HasWireBookSupportOption()
        {
            return true;
        }

        public override void Render(IDrawer3D G3D)
        {
            G3D.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // The material is set first so that the plain shelf renders in the system material.
            RenderPlainShelf(G3D);
        }

        protected override string ProductCode()
        {
            // The suffix is looked up with Id and appended directly after the depth in the code.
            string Suffix = SmartShelfShelving.GetSuffix(Id, Shelf);
            return BOM.Format("QSTP{0:8TH}.{1:8TH}{2}", Shelf.Width, Shelf.Depth, Suffix);
        }

        private void Configure(ShelfSupportOption supportOption, float shelvingHeight, bool isWelded)
        {
            // With industrial drawers, the option is swapped for its compatible supported version
            // and the hook rules below are skipped.
            if (HasIndustrialDrawers())
            {
                // Copy writes into the caller's option object, so the section sees the change
                // without a return value.
                supportOption.Copy(GetCompatibleSupportedVersion(supportOption));
                return;
            }

            // True when the height is not a 3X height or the frames are welded. Only an unwelded
            // 3X height keeps a supported option. Both operands are plain bools, so the
            // non-short-circuit | gives the same result as ||.
            bool WelderCondition = !SmartShelfShelving.IsShelvingHeight3X(shelvingHeight) | isWelded;

            if (WelderCondition)
            {
                // The full-depth choice is kept while switching to its hooked form: a full-depth
                // option becomes FullDepthHooked, and any other becomes BackToBackHooked.
                var hookedOption = supportOption.FullDepth ? ShelfSupportOption.FullDepthHooked() : ShelfSupportOption.BackToBackHooked();
                // The fields are assigned one by one to change the caller's object in place.
                // Replacing the reference would leave the section's option unchanged.
                supportOption.SupportType = hookedOption.SupportType;
                supportOption.FullDepth   = hookedOption.FullDepth;
                supportOption.SlotSize    = hookedOption.SlotSize;
                supportOption.HasGauge    = hookedOption.HasGauge;
                supportOption.Gauge       = hookedOption.Gauge;
            }
        }

        public override bool HasCustomShelfSupportOption()
            => true;
    }
}
