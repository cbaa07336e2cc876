/*
 * Defines the GrowRak shelving type: a subclass of GreenRakShelving that supplies its own
 * catalogue of widths, heights, depths and shelf types, and registers itself under Id. Plan
 * drawing runs in a fixed order: DrawLayout draws the carriage, then the sections, then the
 * frames. DrawLayoutSections briefly changes each section's height, selection and dimension flags
 * while it draws, and puts them back afterwards. DrawFrame draws one frame face at the start of
 * each section and one more after the last section.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Tortatia.Products.GreenRak;
using Tortatia.Products.Shared;
using Utils.Core;
using static Foundation.Canvas.Graphics2DExtensions;
using static Utils.Core.GenericService;


namespace Tortatia.Products.GrowRak {
    public class GrowRakShelving : GreenRakShelving {
        /// <summary>
        /// Side of the square post drawn at each end of a frame face, and half of the -1.125 shift
        /// in DrawLayoutFrame.
        /// </summary>
        private const float PostWidth = 2.25f;
        /// <summary>
        /// Hides the base Id. GetName returns it, and Initialize registers the instance under it.
        /// </summary>
        public new const string Id = "GrowRak";

        public override float GetShelvingCarriageOffset() {
            return 0;
        }

        public override float GetExtraFrontBack() {
            // DrawLayoutSections adds this to front and back sections and starts its first section
            // at -2.125.
            return 2.125f;
        }

        public override string GetName() {
            return Id;
        }

        public override GenericCollection<float> GetAvailableWidths() {
            return new GenericCollection<float> { 50.25f, 62.25f, 74.25f, 86.25f, 98.25f };
        }

        public override GenericCollection<float> GetAvailableHeights() {
            var heights = new GenericCollection<float>();
            heights.AddRange(GetFloats(72, 216, 3));
            return heights;
        }

        public override IEnumerable<Shelf> GetAvailableShelfs() {
            yield return Shelf.NewShelf("GREENRAK.SHELF.BOXBEAM");
            yield return Shelf.NewShelf("GREENRAK.SHELF.STEPBEAM");
        }

        public override GenericCollection<float> GetAvailableDepths() {
            return new GenericCollection<float> { 42, 48 };
        }

        #region Initialize

        /// <summary>
        /// Registers a single shared instance under Id, so lookups by Id only succeed after this
        /// has run.
        /// </summary>
        public static void Initialize() {
            AbstractShelving.RegisterShelving(Id, new GrowRakShelving());
        }

        #endregion

        /// <summary>
        /// x and y are not used; faces start at the drawer's current origin. With 3 sections, 4
        /// faces are drawn.
        /// </summary>
        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y) {
            drawer.Save();

            foreach (var section in carriage.Sections) {
                DrawFrameSingleFace(drawer, carriage);
                drawer.Translate(0, section.Height);
            }

            // Closing face at the far end of the last section.
            DrawFrameSingleFace(drawer, carriage);

            drawer.Restore();
        }

        public override void DrawLayout(IGraphics2D drawer, Carriage carriage) {
            DrawLayoutCarriage(drawer, carriage);
            DrawLayoutSections(drawer, carriage);
            DrawFrame(drawer, carriage, 0, 0);
        }

        public override string Description() {
            return "GROWRAK - Light-Duty Racking";
        }

        #region Draw

        static void DrawFrameSingleFace(IGraphics2D drawer, Carriage carriage) {
            DrawLayoutFrame(drawer, 0, 0, carriage.ShelfDepth.Value);
        }

        /// <summary>
        /// The -1.125 shift centres the post and the rear bar on y: the posts span 0 to 2.25 before
        /// the shift and -1.125 to 1.125 after it, and the 1-high bar at 0.625 ends up spanning
        /// -0.5 to 0.5.
        /// </summary>
        static void DrawLayoutFrame(IGraphics2D drawer, float x, float y, float width) {
            drawer.Save();
            drawer.Translate(x, y);
            drawer.Translate(0, -1.125f);

            drawer.DrawRectangle(0, 0.625f, width, 1, Color.Black, Color.White); // rear bar
            drawer.DrawRectangle(0, 0f, PostWidth, PostWidth, Color.Black, Color.White);
            drawer.DrawRectangle(width - PostWidth, 0f, PostWidth, PostWidth, Color.Black, Color.White);
            drawer.Restore();
        }

        /// <summary>
        /// For each section, the body is drawn at the extended height with no selection and no
        /// height dimension. The dimension is then drawn at the true height, and the section's own
        /// flags and height are restored. For example, a front section 30 high is drawn 32.125 high
        /// but labelled 30.
        /// </summary>
        void DrawLayoutSections(IGraphics2D drawer, Carriage carriage) {
            var heightExtra = GetExtraFrontBack();
            var y = -heightExtra;

            foreach (var section in carriage.Sections) {
                var selected = section.IsSelected;
                var height = section.Height;
                var heightAux = section.Height + (section.IsFront() || section.IsBack() ? heightExtra : 0);
                // Selection is cleared only for this pass; it is restored from selected at the end
                // of the loop.
                section.IsSelected = false;
                section.Height = heightAux;
                section.HasHeightDim = false;
                section.Draw(drawer, 0, y);
                section.Height = height;
                section.HasHeightDim = true;

                // The real height is in place here, so the dimension shows the nominal size and
                // not the extended one.
                section.DrawDimension(drawer, 0, y);
                // The extended height is put back before GetHeight is read, so the next section
                // starts where this one's drawing ended.
                section.Height = heightAux;

                y += section.GetHeight();
                section.IsSelected = selected;
                section.Height = height;
            }
        }

        #endregion
    }
}
