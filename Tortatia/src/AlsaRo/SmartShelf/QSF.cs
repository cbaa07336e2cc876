/*
 * Draws a plain shelf with end brackets, a back stop, an optional reference shelf below, a wire
 * book group and an optional front stop. The setters only store values, and each drawing call
 * resizes all parts from Size first. Full depth only moves the back stop to mid-depth; the
 * brackets stay full depth, and no dividers are drawn. The back stop is always drawn.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using AlsaRo;

namespace AlsaRo.SmartShelf
    {
    public class QSF : Product
        {
        // Parts
        private readonly PlainBackStop BackStop = new PlainBackStop();
        private readonly FrontStop FrontStop = new FrontStop();
        private readonly EndBracket LeftBracket = new EndBracket();
        private readonly ReferenceShelf ReferenceShelf = new ReferenceShelf();
        private readonly EndBracket RightBracket = new EndBracket();
        private readonly Product Shelf = new PlainShelf();
        /// <summary>
        /// The back stop height defaults to 5.5 and the reference shelf width to 24 until their
        /// setters change them.
        /// </summary>
        private float BackStopHeight = 5.5f;
        private bool FullDepth;

        // Properties
        private bool HasReferenceShelf;
        private bool HasFrontStop;

        private float FrontStopHeight;
        private float ReferenceShelfWidth = 24;
        /// <summary>
        /// Built in the constructor with this product, and always drawn at the origin.
        /// </summary>
        public WireBookGroup WireBookOption;

        public QSF()
        {
            WireBookOption = new WireBookGroup(this);
        }

        // Methods
        public void SetBackHeight(float height)
            {
            BackStopHeight = height;
            }
        public void SetFrontStop(bool exists, float height)
            {
            HasFrontStop = exists;
            FrontStopHeight = height;
        }
        public void SetFullDepth(bool value)
            {
            FullDepth = value;
            }
        public void SetReferenceShelf(bool exists, float width)
            {
            HasReferenceShelf = exists;
            ReferenceShelfWidth = width;
            }

        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            // Both brackets are sized to full depth, whether or not FullDepth is set.
            LeftBracket.SetSize( 0, Size.Depth, 0 );
            RightBracket.SetSize( 0, Size.Depth, 0 );
            Shelf.SetSize( Size.Width, Size.Depth, Size.Height );
            BackStop.SetSize( Size.Width, 0, BackStopHeight );
            FrontStop.SetSize( Size.Width, 0, FrontStopHeight );
            // ReferenceShelf.SetSize forces height 0.75 whatever is passed. When shown, it is
            // centred with Width 36 and width 24 giving x = 6, at a fixed z = -1.
            ReferenceShelf.SetSize( ReferenceShelfWidth, Size.Depth, 0.75f );

            // Reference shelf
            if(HasReferenceShelf)
                drawing.AddDrawing( ReferenceShelf.CreateDefaultDrawing(), ((Size.Width - ReferenceShelf.Size.Width)/2), 0, -1);

            // The wire book group goes in first, before the brackets and shelf; the right bracket
            // follows at x = Size.Width - 0.625 and the left at 0.625.
            drawing.AddDrawing( WireBookOption.CreateDefaultDrawing() );

            // Right bracket
            drawing.AddDrawing( RightBracket.CreateDefaultDrawing(), Size.Width - 0.625f );


            // Shelf
            drawing.AddDrawing( Shelf.CreateDefaultDrawing() );


            // Back stop
            if ( FullDepth )
                drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth/2, Size.Height );
            else
                drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth, Size.Height );


            // Left bracket
            drawing.AddDrawing( LeftBracket.CreateDefaultDrawing(), 0.625f );

            // Front Stop
            if ( HasFrontStop )
                drawing.AddDrawing( FrontStop.CreateDefaultDrawing());
        }
        #endregion



        }
    }
