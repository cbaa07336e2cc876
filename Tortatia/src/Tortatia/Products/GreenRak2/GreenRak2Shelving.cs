/*
 * Defines the second light-duty rack variant as a subclass of GreenRakShelving. It changes the
 * sizes, carriage offset and description, and adds a 2D plan layout. DrawLayout draws the
 * carriage, then each section with extra depth at the front and back, then a frame at every
 * section start and one after the last. Calculation, elevations and 3D rendering are inherited,
 * and Render picks up the zero carriage offset set here.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.Products.GreenRak;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;

namespace Tortatia.Products.GreenRak2
{
    public class GreenRak2Shelving : GreenRakShelving
    {
        public const string Id = "GreenRak2";
        /// <summary>
        /// Side length of the square post drawn at each end of a frame in the layout.
        /// </summary>
        private const float PostWidth = 2.25f;

        public override float GetShelvingCarriageOffset()
        {
            return 0;
        }

        /// <summary>
        /// Extra depth added to front and back sections in DrawLayoutSections, which also starts
        /// its layout at -2.125.
        /// </summary>
        public override float GetExtraFrontBack()
        {
            return 2.125f;
        }

        public override string GetName()
        {
            return Id;
        }

        /// <summary>
        /// Widths rise in steps of 12 from 50.25 to 98.25.
        /// </summary>
        public override GenericCollection<float> GetAvailableWidths()
        {
            return new GenericCollection<float>()
            {
                50.25f,
                62.25f,
                74.25f,
                86.25f,
                98.25f,
            };
        }

        public override GenericCollection<float> GetAvailableHeights()
        {
            GenericCollection<float> heights = new GenericCollection<float>();
            heights.AddRange(GenericService.GetFloats(72, 216, 3));
            return heights;
        }

        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("GREENRAK.SHELF.BOXBEAM");
            yield return Shelf.NewShelf("GREENRAK.SHELF.STEPBEAM");
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            return new GenericCollection<float>()
            {
                42,
                48
            };
        }

        /// <summary>
        /// Registers only this shelving; the shelf ids it offers are registered by
        /// GreenRakShelving.Initialize.
        /// </summary>
        public static new void Initialize()
        {
            AbstractShelving.RegisterShelving(Id, new GreenRak2Shelving());
        }

        /// <summary>
        /// Draws a frame at each section's start, moving down by that section's height, then one
        /// more after the last, so three sections give four frames.
        /// </summary>
        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            drawer.Save();
            foreach (Section section in carriage.Sections)
            {
                DrawFrameSingleFace(drawer, carriage);
                drawer.Translate(0, section.Height);
            }
            DrawFrameSingleFace(drawer, carriage);
            drawer.Restore();
        }

        public override void DrawLayout(IGraphics2D drawer, Carriage carriage)
        {
            DrawLayoutCarriage(drawer, carriage);
            DrawLayoutSections(drawer, carriage);
            DrawFrame(drawer, carriage, 0, 0);
        }

        public override string Description()
        {
            return "GROWRAK - Light-Duty Racking";
        }

        private static void DrawFrameSingleFace(IGraphics2D drawer, Carriage carriage)
        {
            DrawLayoutFrame(drawer, 0, 0, carriage.ShelfDepth.Value);
        }

        /// <summary>
        /// Shifts up 1.125, then draws a 1.00-thick beam across the full width at 0.625 and a
        /// PostWidth square at each end; with a 42 depth, the right post starts at 39.75.
        /// </summary>
        private static void DrawLayoutFrame(IGraphics2D drawer, float x, float y, float width)
        {
            drawer.Save();
            drawer.Translate(x, y);
            drawer.Translate(0, -1.125f);
            drawer.DrawRectangle(0.00, 0.625, width, 1.00, Color.Black, Color.White);
            drawer.DrawRectangle(0.00, 0.00, PostWidth, PostWidth, Color.Black, Color.White);
            drawer.DrawRectangle(width - PostWidth, 0.00, PostWidth, PostWidth, Color.Black, Color.White);
            drawer.Restore();
        }

        /// <summary>
        /// Draws each section unselected and without its own height dimension. When the section is
        /// at the front or back, its height is temporarily increased by ExtraFrontBack, so a front
        /// section of 30 is drawn 32.125 tall.
        /// </summary>
        private void DrawLayoutSections(IGraphics2D drawer, Carriage carriage)
        {
            float ExtraFrontBack = GetExtraFrontBack();
            float YY = -ExtraFrontBack;
            foreach (Section section in carriage.Sections)
            {
                bool IsSelected = section.IsSelected;
                float OriginalHeight = section.Height;
                float Height = section.Height + ((section.IsFront() || section.IsBack()) ? ExtraFrontBack : 0);
                section.IsSelected = false;
                section.Height = Height;
                section.HasHeightDim = false;
                section.Draw(drawer, 0, YY, false);
                section.Height = OriginalHeight;
                section.HasHeightDim = true;
                // The dimension is drawn while Height holds the original value, so it shows the
                // section's real size.
                section.DrawDimension(drawer, 0, YY);
                section.Height = Height;
                // Height is set back to the enlarged value before GetHeight, so later sections
                // move down by the extra space too; selection and height are then restored, and
                // HasHeightDim is left true.
                YY += section.GetHeight();
                section.IsSelected = IsSelected;
                section.Height = OriginalHeight;
            }
        }
    }
}
