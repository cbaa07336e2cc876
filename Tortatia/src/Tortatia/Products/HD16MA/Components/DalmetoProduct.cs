/*
 * Wraps a Dalmeto racking in this product. Render draws the racking at this product's placement,
 * and Calculate puts the racking's lines into quote.GetCurrentQuote() between BeginQuote and
 * EndQuote.
 */
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;


namespace Tortatia.Products.HD16MA.Components
{
    public class DalmetoProduct : Product
    {
        public Tortatia.Products.Dalmeto.DalmetoRacking Racking { get; set; }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            Racking?.Render(drawer);
            drawer.Restore();
        }

        public override void Calculate(BOM quote)
        {
            // BeginQuote and EndQuote still run as a pair when Racking is null.
            quote.BeginQuote();
            Racking?.Calculate(quote.GetCurrentQuote());
            quote.EndQuote();
        }
    }
}
