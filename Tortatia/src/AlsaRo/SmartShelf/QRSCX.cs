/*
 * Draws a shelf with dividers at caller-given x positions and an optional front stop, with no back
 * stop. Part sizes are refreshed from Size on every drawing call, so the setters can run in any
 * order before it.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Collections.Generic;

namespace AlsaRo.SmartShelf
    {
    public class QRSCX : Product
        {
        // Constant
        private const float DIVIDER_HEIGHT = 15.5f;

        // Lists
        private readonly List<float> DividerPositions = new List<float>();

        // Parts
        private readonly Product Shelf = new PlainShelf();
        private readonly FrontStop FrontStop = new FrontStop();

        // Properties
        private bool HasFrontStop;

        private float FrontStopHeight;


        // Methods
        public void SetDividerPositions( float[] positions )
            {
            DividerPositions.Clear();
            DividerPositions.AddRange( positions );
            // Replaces any earlier positions, then reverses them so drawing runs from the last
            // given position to the first; a null array throws in AddRange after the list is
            // cleared.
            DividerPositions.Reverse();
            }
        public void SetFrontStop( bool exists, float height )
            {
            HasFrontStop = exists;
            FrontStopHeight = height;
            }
        protected override void CreateDefaultDrawing( Drawing drawing )
            {
            Shelf.SetSize( Size.Width, Size.Depth, Size.Height );
            FrontStop.SetSize(Size.Width, 0, FrontStopHeight );

            // Shelf
            drawing.AddDrawing( Shelf.CreateDefaultDrawing() );


            // Dividers
            foreach(var divider in DividerPositions)
                {
                // Every divider is a new full-depth Divider, 15.5 high, placed at z = Size.Height
                // on the shelf top.
                drawing.AddDrawing( Product.Create<Divider>(0, Size.Depth, DIVIDER_HEIGHT).CreateDefaultDrawing(), divider, 0, Size.Height );
                }


            // Front stop
            if(HasFrontStop)
                drawing.AddDrawing( FrontStop.CreateDefaultDrawing() );
            }
        }
    }
