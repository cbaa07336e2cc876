/*
 * Draws an adjustable gun rack as a thin 4-high bar near the back edge, with a row of back foam
 * pads placed just in front of it.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using AlsaRo;

namespace AlsaRo.SmartShelf
    {
    public class GunRackAdjustable : Product
        {
        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            // Sizing must come first because the foam offset below reads BackFoam.Size.Depth; with
            // depth 4 the foam spans Depth - 5.5 to Depth - 1.5, 0.25 ahead of the bar.
            BackFoam.SetSize( Size.Width, 4, 0);

            // Bottom bar
            drawing.DrawBox( 0, Size.Depth - 1.25f, 0, Size.Width, 0.25f, 4 );

            // Back Foam
            drawing.AddDrawing( BackFoam.CreateDefaultDrawing(), 0, Size.Depth - BackFoam.Size.Depth - 1.5f );
            }
        #endregion

        private readonly GunRackBackFoam BackFoam = new GunRackBackFoam();
        }
    }
