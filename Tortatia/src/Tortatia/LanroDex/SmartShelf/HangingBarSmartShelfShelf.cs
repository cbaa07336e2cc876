/*
 * Describes a garment rod: two 0.75 brackets, 3 high, with a black rod between them across the
 * usable width. Configure acts on the section once four or more of its shelves are supported. It
 * sets a sway brace unless the section has a full back, adds a bottom shelf when there is none and
 * no kick strip, and requests a steel canopy top. Validate warns when that sway brace may clash
 * with a full-depth rod in a double-face, back-to-back section.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.SmartShelf;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    public class HangingBarSmartShelfShelf : SmartShelfShelf
    {
        #region Propriétés et Constructeur
        public const string Name = "QS.HANG";

        public HangingBarSmartShelfShelf()
        {
            PrivateName = "QS.HANG GARMENT ROD";
            PrivateShortName = Name;
            PrivateDescription = "GARMENT ROD";
            PrivateThickness = 3;
            ImageLink = "Tortatia/Resources/Shelves/QS.HANG.png";
        }
        #endregion

        #region Méthodes
        public override void Calculate(BOM quote, Section section)
        {
            // One rod per shelf; its code combines depth and width, and the installation code
            // comes from the section.
            quote.AddProduct(1, ProductCode(), GetInstallationCode(section), section.GetSystem().GetShelvingColor(), MaterialEnum.Normal);
        }

        public override void Configure()
        {
            var section = Shelf.GetSection();
            // A shelf not placed in a section has nothing to configure.
            if (section == null) { return; };

            // ToList copies the shelves once, so the count and the bottom shelf check read the
            // same list; a shelf added by ForceBottomShelf is not in it.
            var shelves = section.AllShelves.ToList();

            // Only supported shelves count. Three supported shelves change nothing, however many
            // others exist; at four, all three adjustments run in this order.
            if (shelves.Count(x => x.IsSupported) >= 4)
            {
                ForceSwaybrace(section);
                ForceBottomShelf(section, shelves);
                ForceTopShelf(section);
            }
        }

        public override IProduct2 CreateProduct()
        {
            HangingBar hangingBar = new HangingBar();
            hangingBar.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            return hangingBar;
        }

        public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.DrawRectangle(x, y, depth, 3, Color.Black, Color.White);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // Brackets sit 0.625 from X and at the far end of the usable width. The filled rod
            // between them is 1.5 shorter than that width, 1.163 high and 0.1 below Y. With a
            // usable width of 34.75 the brackets are at 0.625 and 34.625 and the rod is 33.25
            // long.
            drawer.DrawRectangle(x + 0.625f, y, 0.75f, 3, Color.Black, Color.White);
            drawer.DrawRectangle(x + 0.625f + GetRealShelfWidth(width) - 0.75f, y, 0.75f, 3, Color.Black, Color.White);
            drawer.DrawRectangle(x + 0.625f + 0.75f, y + 0.1f, GetRealShelfWidth(width) - 1.5f, 1.163f, Color.Black, Color.Black);
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();

            result.Add(ShelfSupportOption.BackToBackHooked());

            return result;
        }

        public override System.Drawing.RectangleF GetZone(bool isSide)
        {
            // The zone width here is 1, where the gun racks and the front stop use 10.
            return new System.Drawing.RectangleF(0, 0, 1, Thickness);
        }

        public override bool HasBookSupportOption() => false;
        public override bool HasDividerOption() => false;
        public override bool HasReferenceShelfOption() => false;
        public override bool HasWireBookSupportOption() => false;

        public override void Render(IDrawer3D drawer)
        {
            // Both brackets span the full depth, one at 0.625 and one 1.375 short of the shelf
            // width; width 36 places the second at 34.625.
            drawer.DrawCube(0, 0.625, 0, Shelf.Depth, 0.75f, 3);
            drawer.DrawCube(0, Shelf.Width - 0.625f - 0.75f, 0, Shelf.Depth, 0.75f, 3);

            drawer.Save();
            // Moves the origin to the middle of the depth, 1.263 up, at the far bracket's inner
            // face, rotated 90; Save and Restore keep this change from reaching later drawing.
            drawer.SetOrigin(Shelf.Depth / 2, 0.625f + GetRealShelfWidth(Shelf.Width) - 0.75f, 1.263f, 90, 0, 0);
            drawer.SetMaterial(MoDraw.MoDrawMaterials.MetalBlack);
            drawer.DrawCylinder(0f, 0f, 0f, 1.163f, 1.163f, GetRealShelfWidth(Shelf.Width) - 1.5f);
            drawer.Restore();
        }

        public override void Validate()
        {
            // Base checks run before the rod-specific warning.
            base.Validate();
            ValidateSwaybraceConflict();
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.DrawRectangle(x, y, depth, 3, Color.Black, Color.White);
        }

        protected override string ProductCode()
        {
            return BOM.Format("QS.HAN-BAR/{0:00}.{1:8TH}", Shelf.Depth, Shelf.Width);
        }

        private static void ForceBottomShelf(Section section, IEnumerable<Shelf> shelves)
        {
            // Either an existing bottom shelf or an existing kick strip stops the addition.
            if (shelves.Any(x => x.IsBottomShelf()))
            {
                return;
            }

            if (section.KickStrip.Value.Exists)
            {
                return;
            }

            GroupShelf group = section.GetGroupShelf();
            // The new shelf is created with type "QS" and added to the section's shelf group.
            Shelf shelf = Shelf.NewShelf("QS");
            group.AddShelf(shelf);
        }

        private static void ForceSwaybrace(Section section)
        {
            // With a full back the flag is left unchanged; this method only ever sets it to true.
            if (section.FullBack.Value) { return; }
            section.HasSwayBrace = true;
        }

        private static void ForceTopShelf(Section section)
        {
            section.CanopyTopType.SetTopLevelOrFirstCustom(CanopyTop.TypeEnum.Steel);
        }

        private void ValidateSwaybraceConflict()
        {
            // The warning needs all of these: a section, a sway brace, a double-face back-to-back
            // section and a full-depth rod.
            Section section = Shelf.GetSection();
            if (section == null) { return; }
            if (!section.HasSwayBrace) { return; }
            if (!section.IsDoubleFace()) { return; }
            if (!section.IsBackToBack()) { return; }
            if (!Shelf.IsFullDepth()) { return; }

            MessageManager.Instance.AddWarning(Globalization.GetText("WARNING: The Garment Rod may conflicts with the swaybrace."));
        }
        #endregion
    }
} // Tortatia.MoSystems.SmartShelf
