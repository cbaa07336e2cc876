/*
 * Assembles a gun rack base from two end brackets, a plain shelf, a back stop and 8-deep back
 * foam. Each drawing call first resizes every part from this product's Size. The right bracket is
 * added first and the left bracket last. The back stop and foam sit on top of the shelf at z =
 * Size.Height.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using AlsaRo;

namespace AlsaRo.SmartShelf
    {
    public class GunRackBase : Product
        {
        private readonly GunRackBackFoam BackFoam = new GunRackBackFoam();
        private readonly PlainBackStop BackStop = new PlainBackStop();
        private readonly EndBracket LeftBracket = new EndBracket();
        private readonly EndBracket RightBracket = new EndBracket();
        private readonly Product Shelf = new PlainShelf();
        private float BackStopHeight = 5.5f;
        private bool FullDepth;

        public void SetBackHeight( float height)
            {
            BackStopHeight = height;
            }
        public void SetFullDepth( bool value)
            {
            FullDepth = value;
            }
        protected override void CreateDefaultDrawing( Drawing drawing )
            {
            LeftBracket.SetSize( 0, Size.Depth, 0);
            RightBracket.SetSize( 0, Size.Depth, 0);
            Shelf.SetSize( Size.Width, Size.Depth, Size.Height);
            BackStop.SetSize( Size.Width, 0, BackStopHeight );
            BackFoam.SetSize( Size.Width, 8, 0 );

            drawing.AddDrawing( RightBracket.CreateDefaultDrawing(), Size.Width - 0.625f );
            drawing.AddDrawing( Shelf.CreateDefaultDrawing() );
            // Full depth moves the back stop from the back edge to mid-depth; its height comes
            // from SetBackHeight, default 5.5.
            if(FullDepth)
                drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth/2, Size.Height );
            else
                drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth, Size.Height );
            // The foam was sized 8 deep, so the offset Size.Depth - 8 puts its back face on the
            // shelf's back edge.
            drawing.AddDrawing( BackFoam.CreateDefaultDrawing(), 0, Size.Depth - BackFoam.Size.Depth, Size.Height );
            drawing.AddDrawing( LeftBracket.CreateDefaultDrawing(), 0.625f);
            }
        }
    }
