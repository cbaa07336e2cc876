using Foundation.Drawing;
namespace Tortatia.Products.SafeRAK2
{
    /// <summary>
    /// A festoon saddle that rides along the track with a mobile carriage: quoted and drawn as the
    /// fixed saddle, tied to the carriage whose wires it carries. It is not a FestoonSaddleFixe,
    /// so the fixed and mobile saddles are listed apart.
    /// </summary>
    public class FestoonSaddleMobile : global::MoDraw.Product
    {
        private readonly FestoonSaddleFixe saddle = new FestoonSaddleFixe();

        public global::MoDraw.Product Carriage { get; set; }

        /// <summary>
        /// The anchor of the last front view drawn (see FestoonSaddleFixe.Vector).
        /// </summary>
        public Vector2 Vector => saddle.Vector;

        public override void Calculate(global::MoDraw.Quote quote)
        {
            saddle.Calculate(quote);
        }

        public override void DrawFront(IDrawer drawer)
        {
            saddle.DrawFront(drawer);
        }
    }
}
