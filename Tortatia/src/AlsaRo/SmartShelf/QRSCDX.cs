/*
 * Draws a shelf with a fixed 0.9375-high back stop, dividers at caller-given x positions and an
 * optional front stop. The setters only store values. CreateDefaultDrawing resizes the parts from
 * Size on every call, then adds the shelf, back stop, dividers and front stop in that order.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Collections.Generic;

namespace AlsaRo.SmartShelf
    {
    public class QRSCDX : Product
        {
        private const float BACK_HEIGHT = 0.9375f;

        // Constant
        private const float DIVIDER_HEIGHT = 15.5f;

        // Parts
        private readonly PlainBackStop BackStop = new PlainBackStop();
        private readonly FrontStop FrontStop = new FrontStop();
        // Lists
        private readonly List<float> DividerPositions = new List<float>();

        private readonly Product Shelf = new PlainShelf();

        // Properties
        private bool HasFrontStop;

        private float FrontStopHeight;


        public void SetDividerPositions(float[] positions)
            {
            DividerPositions.Clear();
            DividerPositions.AddRange(positions);
            // Clearing first makes each call replace the earlier positions, which are then drawn
            // in reverse of the given order; a null array makes AddRange throw and leaves the list
            // empty.
            DividerPositions.Reverse();
            }
        public void SetFrontStop( bool exists, float height)
            {
            HasFrontStop = exists;
            FrontStopHeight = height;
            }
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            Shelf.SetSize(Size.Width, Size.Depth, Size.Height);
            BackStop.SetSize( Size.Width, 0, BACK_HEIGHT);
            // FrontStopHeight stays 0 until SetFrontStop runs; HasFrontStop also defaults to
            // false, so no front stop is drawn by default.
            FrontStop.SetSize( Size.Width, 0, FrontStopHeight );


            // Shelf
            drawing.AddDrawing(Shelf.CreateDefaultDrawing());

            // Back stop
            drawing.AddDrawing( BackStop.CreateDefaultDrawing(), 0, Size.Depth, Size.Height );


            // Dividers
            foreach (var divider in DividerPositions)
                {
                // Each position gets a new full-depth Divider of fixed height 15.5, standing on
                // the shelf top at z = Size.Height.
                drawing.AddDrawing( Product.Create<Divider>(0, Size.Depth, DIVIDER_HEIGHT).CreateDefaultDrawing(),  divider, 0, Size.Height );
                }


            // Front Stop
            if ( HasFrontStop )
                drawing.AddDrawing( FrontStop.CreateDefaultDrawing());
            }
        }
    }
