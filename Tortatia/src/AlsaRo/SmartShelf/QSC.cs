/*
 * Draws a slotted shelf with end brackets, a slotted back stop, dividers spread over the width, an
 * optional reference shelf beneath, a wire book group and an optional front stop. The setters only
 * store values; CreateDefaultDrawing resizes every part from Size before drawing. The fullDepth
 * flag splits the shelf into front and back halves. In that mode, brackets and dividers become
 * half depth and are drawn once per half, and the back stop moves to mid-depth.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
{
    public class QSC : Product
    {
        // Parts
        private readonly SlottedBackStop backStop = new SlottedBackStop();
        private readonly FrontStop frontStop = new FrontStop();
        private readonly EndBracket leftBracket = new EndBracket();
        private readonly ReferenceShelf referenceShelf = new ReferenceShelf();
        private readonly EndBracket rightBracket = new EndBracket();
        private readonly Product shelf = new SlottedShelf();

        private float backStopHeight = 5.5f;
        /// <summary>
        /// dividerCount and dividerHeight stay 0 until their setters run; the count goes straight
        /// to ShelfService.GetDividerPositions together with the width.
        /// </summary>
        private int dividerCount;
        private float dividerHeight;
        private bool fullDepth;
        private bool hasReferenceShelf;

        // Properties
        private bool hasFrontStop;
        private float frontStopHeight;
        private float referenceShelfWidth = 24;
        /// <summary>
        /// Built in the constructor with this product, and always drawn at the origin.
        /// </summary>
        public WireBookGroup WireBookOption;


        public QSC()
        {
            WireBookOption = new WireBookGroup(this);
        }

        public void SetBackHeight(float height)
        {
            backStopHeight = height;
        }
        public void SetFrontStop(bool exists, float height)
        {
            hasFrontStop = exists;
            frontStopHeight = height;
        }
        public void SetDividerCount(int count)
        {
            dividerCount = count;
        }
        public void SetDividerHeight(float height)
        {
            dividerHeight = height;
        }
        public void SetFullDepth(bool value)
        {
            fullDepth = value;
        }
        public void SetReferenceShelf(bool exists, float width)
        {
            hasReferenceShelf = exists;
            referenceShelfWidth = width;
        }

        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // Half-depth brackets are drawn twice by the bracket helpers, at y = 0 and y =
            // Size.Depth / 2, so together they cover the full depth.
            if (fullDepth)
            {
                leftBracket.SetSize(0, Size.Depth/2, 0);
                rightBracket.SetSize(0, Size.Depth/2, 0);
            }
            else
            {
                leftBracket.SetSize(0, Size.Depth, 0);
                rightBracket.SetSize(0, Size.Depth, 0);
            }
            
            shelf.SetSize(Size.Width, Size.Depth, Size.Height);
            backStop.SetSize(Size.Width, 0, backStopHeight);
            frontStop.SetSize(Size.Width, 0, frontStopHeight);
            // ReferenceShelf forces height 0.75. When shown it is centred, so Width 48 and width
            // 24 give x = 12. It sits at a fixed z = -1 that does not follow Size.Height.
            referenceShelf.SetSize(referenceShelfWidth, Size.Depth, 0.75f);

            // Reference shelf
            if (hasReferenceShelf)
                drawing.AddDrawing( referenceShelf.CreateDefaultDrawing(), ((Size.Width - referenceShelf.Size.Width)/2), 0, -1);
            // The drawing order is the wire book group, right bracket, shelf, back stop and
            // dividers, left bracket, then the optional front stop.
            drawing.AddDrawing( WireBookOption.CreateDefaultDrawing() );
            CreateDefaultDrawingRightBracket(drawing);
            // Shelf
            drawing.AddDrawing( shelf.CreateDefaultDrawing());





            // In full depth the back stop sits between the back and front divider rows at
            // Size.Depth / 2; otherwise it sits at the back edge beside one row of full-depth
            // dividers.
            if (fullDepth)
            {
                CreateDefaultDrawingFullDepthDividersBack(drawing);

                // Additional back stop
                drawing.AddDrawing( backStop.CreateDefaultDrawing(), 0, Size.Depth / 2, Size.Height );

                CreateDefaultDrawingFullDepthDividersFront(drawing);
            }
            else
            {
                // Back stop
                drawing.AddDrawing( backStop.CreateDefaultDrawing(), 0, Size.Depth, Size.Height );

                CreateDefaultDrawingBackToBackDividers(drawing);
            }


            CreateDefaultDrawingLeftBracket(drawing);

            // Front stop
            if ( hasFrontStop )
                drawing.AddDrawing( frontStop.CreateDefaultDrawing());
        }

        #endregion

        private void CreateDefaultDrawingBackToBackDividers(Drawing drawing)
        {
            // One divider product is created per call and its drawing is added at every position,
            // each standing on the shelf top at z = Size.Height.
            var divider = Product.Create<Divider>(0, Size.Depth, dividerHeight);
            foreach (var pitch in ShelfService.GetDividerPositions(Size.Width, dividerCount))
            {
                drawing.AddDrawing( divider.CreateDefaultDrawing(),  pitch, 0, Size.Height );
            }
        }

        private void CreateDefaultDrawingFullDepthDividersBack(Drawing drawing)
        {
            // Back row: the dividers are half depth and offset to mid-depth, so depth 24 gives
            // 12-deep dividers starting at y = 12.
            var divider = Product.Create<Divider>(0, Size.Depth/2, dividerHeight);
            foreach(var pitch in ShelfService.GetDividerPositions(Size.Width, dividerCount))
            {
                drawing.AddDrawing( divider.CreateDefaultDrawing(), pitch, Size.Depth/2, Size.Height );
            }
        }

        private void CreateDefaultDrawingFullDepthDividersFront(Drawing drawing)
        {
            // Front row: the same x positions as the back row, starting at y = 0 so the two rows
            // meet at mid-depth.
            var divider = Product.Create<Divider>(0, Size.Depth / 2, dividerHeight);
            foreach (var pitch in ShelfService.GetDividerPositions(Size.Width, dividerCount))
            {
                drawing.AddDrawing( divider.CreateDefaultDrawing(), pitch, 0, Size.Height );
            }
        }

        private void CreateDefaultDrawingLeftBracket(Drawing drawing)
        {
            // Left bracket
            if (fullDepth)
            {
                drawing.AddDrawing( leftBracket.CreateDefaultDrawing(), 0.625f, Size.Depth/2, 0 );
                drawing.AddDrawing( leftBracket.CreateDefaultDrawing(), 0.625f, 0, 0 );
            }
            else
            {

                drawing.AddDrawing( leftBracket.CreateDefaultDrawing(), 0.625f);
            }
        }

        private void CreateDefaultDrawingRightBracket(Drawing drawing)
        {
            // Mirrors the left bracket at x = Size.Width - 0.625, using rightBracket, which was
            // sized the same way.
            if (fullDepth)
            {
                drawing.AddDrawing( rightBracket.CreateDefaultDrawing(), Size.Width - 0.625f, Size.Depth/2 );
                drawing.AddDrawing( rightBracket.CreateDefaultDrawing(), Size.Width - 0.625f, 0 );
            }
            else
            {

                drawing.AddDrawing( rightBracket.CreateDefaultDrawing(), Size.Width - 0.625f );
            }
        }
    }
}
