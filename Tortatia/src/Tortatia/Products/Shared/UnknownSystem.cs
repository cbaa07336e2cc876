/*
 * Models a system with no parts and no pricing. It has a fixed 100 by 50 zone, builds nothing,
 * adds nothing to the quote, and draws its plan as a dark gray box labeled "UNKNOWN SYSTEM" at the
 * center.
 */
using Foundation.Canvas;
using static Foundation.UnitSystem;
using Tortatia.MoMoney;
namespace Tortatia.Products.Shared
{
    public class UnknownSystem : BaseSystem
    {
        public UnknownSystem()
        {
            Zone.Width = 100f;
            Zone.Height = 50f;
        }
        public override void BuildSubObjects()
        {
        }
        public override void Calculate(BOM quote)
        {
        }
        /// <summary>
        /// Copies the zone size into Width and Height whatever DoConfigure is.
        /// </summary>
        protected override void InitializeZone(bool DoConfigure)
        {
            Width = Zone.Width;
            Height = Zone.Height;
        }
        protected override void DrawPlan(IGraphics2D drawer)
        {
            drawer.DrawRectangle(0.0, 0.0, Zone.Width, Zone.Height, global::System.Drawing.Color.Black, global::System.Drawing.Color.DarkGray);
            drawer.DrawText(Zone.Width / 2f, Zone.Height / 2f, "UNKNOWN SYSTEM", false);
        }
    }
}
