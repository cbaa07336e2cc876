/*
 * Models a SmartShelf section that prices its frames, one FRQSCH item per frame and a full back,
 * then the wrapped Section's own items. Frames come from FrameService.Build on a one-item
 * collection, and each is priced with the system's shelving color. 3D frames are drawn by
 * SmartShelfShelving.
 */
using System;
using Tortatia.Products.Shared;
using Tortatia.MoMoney;
using Tortatia.MoSystems.SmartShelf;
using Utils.Core;

namespace Tortatia.Products.WheelBase
{
    public class SmartShelfSection : CoreSection
    {
        protected override AbstractShelving CreateShelving()
        {
            return new SmartShelfShelving();
        }

        public override void Calculate(BOM quote)
        {
            // The single Section is put in a collection because FrameService.Build takes a
            // collection.
            var sections = new GenericCollection<Section>();
            sections.Add(this.Section);

            var collection = FrameService.Build(sections);
            var color = Section.GetSystem().GetShelvingColor();
            foreach (FrameSection section in collection)
            {
                foreach (Frame frame in section.Frames)
                {
                    SmartShelfShelving.CalculateSmartShelf(quote, frame, color);
                }
            }
            foreach (FrameSection section in collection)
            {
                // Each frame section adds as many FRQSCH items as it has frames.
                quote.AddProduct(section.Frames.Count, "FRQSCH");
            }
            BackPanelHelper.CalculateFullBack(quote, this.Section);
            // The wrapped section's own items are added last.
            Section.Calculate(quote);
        }

        protected override void RenderFrames(Foundation.Drawing3D.IDrawer3D drawer)
        {
            SmartShelfShelving.RenderFrames(drawer, Section);
        }
    }
}
