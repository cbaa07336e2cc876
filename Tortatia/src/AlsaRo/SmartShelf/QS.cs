/*
 * Draws a shelf with an optional reference shelf beneath it, a wire book group, and optional back
 * and front stops. The parts are protected and built in the constructor. The setters only store
 * flags and sizes. CreateDefaultDrawing resizes every part from Size on each call, whether or not
 * that part is drawn. The back stop stays off until SetBackHeight passes true.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using AlsaRo;

namespace AlsaRo.SmartShelf
{
    public class QS : Product
    {
        // Parts
        protected readonly PlainBackStop BackStop;
        protected readonly FrontStop FrontStop;
        protected readonly ReferenceShelf ReferenceShelf;
        protected readonly Product Shelf;

        // Properties
        protected bool HasBackStop;
        protected bool HasFrontStop;
        protected float FrontStopHeight;
        protected bool HasReferenceShelf;
        protected bool FullDepth;
        public WireBookGroup WireBookOption;

        protected float BackStopHeight = 5.5f;
        protected float ReferenceShelfWidth = 24;


        public QS()
        {
            BackStop = new PlainBackStop();
            FrontStop = new FrontStop();
            ReferenceShelf = new ReferenceShelf();
            Shelf = new PlainShelf();
            // The wire book group is handed this product when it is constructed.
            WireBookOption = new WireBookGroup(this);

        }

        // Methods
        public void SetBackHeight( bool exists, float height )
        {
            // A single call both switches the back stop on or off and sets its height, which
            // defaults to 5.5.
            HasBackStop = exists;
            BackStopHeight = height;
        }
        public void SetFullDepth( bool value )
        {
            FullDepth = value;
        }
        public void SetReferenceShelf( bool exists, float width )
        {
            HasReferenceShelf = exists;
            ReferenceShelfWidth = width;
        }
        public void SetFrontStop( bool exists, float height )
        {
            HasFrontStop = exists;
            FrontStopHeight = height;
        }

        #region Construction

        protected override void CreateDefaultDrawing( Drawing drawing )
        {
            Shelf.SetSize( Size.Width, Size.Depth, Size.Height );
            BackStop.SetSize( Size.Width, 0, BackStopHeight );
            FrontStop.SetSize( Size.Width, 0, FrontStopHeight );
            // ReferenceShelf forces height 0.75. When shown, it is centred under the shelf: Width
            // 36 and width 24 give x = 6. Its z of -Size.Height - 0.25 drops it 0.25 below the
            // shelf's underside.
            ReferenceShelf.SetSize( ReferenceShelfWidth, Size.Depth, 0.75f );

            // Reference shelf
            if(HasReferenceShelf)
                drawing.AddDrawing( ReferenceShelf.CreateDefaultDrawing(), ((Size.Width - ReferenceShelf.Size.Width)/2), 0, -Size.Height-0.25f );

            // The wire book group is always added at the origin, whatever the flags say.
            drawing.AddDrawing( WireBookOption.CreateDefaultDrawing() );
            // Shelf
            drawing.AddDrawing( Shelf.CreateDefaultDrawing(), 0, 0, 0 );


            // Back stop
            if ( HasBackStop )
                AddBackStopDrawing(drawing);

            // Front Stop
            if ( HasFrontStop )
                drawing.AddDrawing( FrontStop.CreateDefaultDrawing());
        }
        #endregion

        /// <summary>
        /// Full depth puts the back stop at mid-depth, otherwise at the back edge; both positions
        /// are on top of the shelf at z = Size.Height.
        /// </summary>
        private void AddBackStopDrawing(Drawing drawing)
        {
            if (FullDepth)
                drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth/2, Size.Height );
            else
                drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth, Size.Height );
        }


    }
}
