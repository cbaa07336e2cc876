/*
 * Models one lockers shelving option identified by a series and a tier count. The constructor
 * builds the preview image path and registers a 3D material from the side drawing texture.
 * Calculate adds one product per section, whose code combines series, tiers and the carriage shelf
 * depth. The draw methods render drawings from packaged text files. Depths 15, 18 and 24 and a
 * single height of 72 are offered.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using ProductsNET;
using PackageManager = Foundation.PackageManager;

namespace Tortatia.MoSystems.Lockers
{
    public class LockersSectionShelving : SectionShelving
    {
        public string Serie;
        public int Tiers;

        public LockersSectionShelving(string name, string description, string serie, int tiers)
        {
            Name = name;
            Tiers = tiers;
            Serie = serie;
            Description = description;
            ImageName = string.Format("Tortatia/Lockers/images/serie{0}-{1}tiers.png", serie, tiers);
            // GetTexture reads Serie and Tiers, so both must be assigned before this call; the
            // material is registered under the shelving name.
            MoDrawMaterials.AddMaterial(name, Material3D.GetFromImage(GetTexture(), 0, true));
        }

        public override void Calculate(BOM BOM, Section section)
        {
            // One unit per section, with the shelf depth written into the code through the {2:00}
            // pattern after the series and tier count.
            BOM.AddProduct(1, ProductAPI.Format("{0}-{1}-12{2:00}723-00", Serie, Tiers, section.Carriage.ShelfDepth.Value), "", "");
        }

        public override void DrawFront(IGraphics2D G, ElevationContext context, bool showDash)
        {
            // The front drawing depends only on the series, not the tier count, and keeps the
            // series case, while DrawSide and GetTexture lowercase it.
            var texts = PackageManager.Instance.GetContentString("Tortatia/Lockers/drawings/serie" + Serie + "-front.txt");

            texts = DrawingContent.SetVariable(texts, "$Depth", context.Section.Carriage.ShelfDepth.Value);
            DrawingContent.Draw(G, texts, showDash);
        }

        public override void DrawSide(IGraphics2D G, ElevationContext context, bool showDash)
        {
            var filename = string.Format("Tortatia/Lockers/drawings/serie{0}-{1}_side.txt", Serie.ToLower(), Tiers);
            var texts = PackageManager.Instance.GetContentString(filename);

            // The same side drawing is drawn three times, shifted 12 each time, the same 12 passed
            // to GetTexture; Save and Restore undo both translations so later drawing is not
            // offset.
            G.Save();
            DrawingContent.Draw(G, texts, showDash);
            G.Translate(12, 0);
            DrawingContent.Draw(G, texts, showDash);
            G.Translate(12, 0);
            DrawingContent.Draw(G, texts, showDash);
            G.Restore();
        }

        public override List<float> GetAvailableDepths()
        {
            return new List<float>() { 15, 18, 24};
        }

        public override List<float> GetAvailableHeights()
        {
            return new List<float>() { 72};
        }

        public override string GetLabel()
        {
            return string.Format("S{0}.{1}", Serie, Tiers);
        }

        public override Image GetTexture()
        {
            string filename = string.Format("Tortatia/Lockers/drawings/serie{0}-{1}_side.txt", Serie.ToLower(), Tiers);
            // Uses the same side drawing file as DrawSide, rendered at 12 by 72, the one height
            // GetAvailableHeights offers.
            return DrawingContent.GetTexture(PackageManager.Instance.GetContentString(filename), 12, 72);
        }
    }
}
