/*
 * Holds one rail's position, width and front flag, draws it in layout with anti-tip enabled, and
 * gives the extent it occupies along the rack.
 */
using Foundation.Canvas;
using Foundation.Data;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.ArtRack
{
    public class ArtRackRail
    {
        public Data<bool> IsFront = new Data<bool>();
        public Data<float> Position = new Data<float>();
        public Data<float> Width = new Data<float>();

        public void DrawLayout(IGraphics2D G)
        {
            Rail shelf = Rail.Create(Position);
            shelf.HasAntiTip = true;
            shelf.DrawRail(G, 0, 0, Width, IsFront);
        }
        /// <summary>
        /// A front rail spans Position-1.125 to Position+2.5 and a back rail spans Position-2.5 to
        /// Position+1.125; a front rail at 10 gives 8.625 to 12.5.
        /// </summary>
        public float GetPosA()
        {
            if (IsFront)
            {
                return Position - 1.125f;
            }
            return Position - 2.5f;
        }

        public float GetPosB()
        {
            if (IsFront)
            {
                return Position + 2.5f;
            }
            return Position + 1.125f;
        }
    }
}
