/*
 * Draws a SmartShelf section. A frame goes at each end, then an optional kick strip, then the
 * shelves and dimensions from the base class helpers.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class Section : AlsaRo.Section
        {
        public const float BAR_WIDTH = 1.25f;

        // Properties

        private int ExtraTieBars;
        private bool HasKickStrip;
        private float KickStripHeight;


        // Methods
        public void SetExtraTieBars(int value)
            {
            ExtraTieBars = value;
            }
        public void SetKickStrip(bool exists, float value)
            {
            HasKickStrip = exists;
            KickStripHeight = value;
            }


        protected override void CreateSectionDrawing(Drawing drawing)
            {

            // One zero-width frame with the section's depth and height is built and drawn twice,
            // first at x = Size.Width and last at the origin.
            var frame = Product.Create<Frame>(0, Size.Depth, Size.Height) as Frame;
            frame.SetExtraTieBars(ExtraTieBars);

            drawing.AddDrawing( frame.CreateDefaultDrawing(), Size.Width, 0, 0 );
            if(HasKickStrip)
                {
                // The kick strip spans the section width at height KickStripHeight; it is added
                // only when SetKickStrip passed true.
                drawing.AddDrawing( Product.Create<KickStrip>(Size.Width, 0, KickStripHeight).CreateDefaultDrawing());
                }
            DrawShelves( drawing );
            DrawDimensions( drawing );
            drawing.AddDrawing( frame.CreateDefaultDrawing());
            }

        }
    }
