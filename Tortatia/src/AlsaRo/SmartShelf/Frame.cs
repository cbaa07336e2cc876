/*
 * Draws one frame end. It has two BAR_WIDTH-square uprights centred on x = 0, one at the front and
 * one at the back. Zero-width tie bars run at the bottom and top, filling the depth between the
 * uprights. Any extra tie bars set through SetExtraTieBars are spaced evenly between them.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class Frame : Product
        {
        private const float BAR_WIDTH = 1.25f;
        private const float TIEBAR_HEIGHT = 5;


        // Properties

        private int ExtraTieBars;


        // Methods

        public void SetExtraTieBars(int value)
            {
                ExtraTieBars = value;
            }

        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            BuildFrame(drawing);
            }

        #endregion
        private void BuildFrame(Drawing drawing)
            {
            // Right upright
            drawing.DrawBox( -BAR_WIDTH/2, Size.Depth - BAR_WIDTH, 0, BAR_WIDTH, BAR_WIDTH, Size.Height );

            // Tie bars
            drawing.DrawBox(0, BAR_WIDTH, 0, 0, Size.Depth-(BAR_WIDTH*2), TIEBAR_HEIGHT);       // bottom tie bar
            drawing.DrawBox(0, BAR_WIDTH, Size.Height-TIEBAR_HEIGHT, 0, Size.Depth-(BAR_WIDTH*2), TIEBAR_HEIGHT);   // top tie bar


            // Extra Tie Bars
            for (var i = 0; i < ExtraTieBars; i++)
                {
                // Even spacing: for Height 72 and two extra bars, i = 0 gives 72 / 3 * 1 = 24 and
                // i = 1 gives 48. A count of zero or less draws no extra bars.
                var height = Size.Height / (ExtraTieBars+1)*(i+1);
                drawing.DrawBox(0, BAR_WIDTH, height, 0, Size.Depth - (BAR_WIDTH*2), TIEBAR_HEIGHT);       // tie bar

                }
            // Left upright
            drawing.DrawBox( -BAR_WIDTH/2, 0, 0, BAR_WIDTH, BAR_WIDTH, Size.Height );
            }
        }
    }
