/*
 * Base class for one locker series/tier choice. Every virtual member does nothing or returns an
 * empty or null result, so a subclass overrides only what it needs.
 */
using Foundation.Canvas;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoSystems.Lockers
{
    public class SectionShelving
    {
        /// <summary>
        /// Public fields set by subclasses. LockersShelving shows Description and ImageName as the
        /// choice's picker entry and uses Name as its key there.
        /// </summary>
        public string Description;
        public string ImageName;
        public string Name;
        public string Product;

        public virtual void Calculate(BOM BOM, Tortatia.Products.Shared.Section section)
        {
        }

        public virtual void DrawFront(IGraphics2D G, ElevationContext context, bool showDash)
        {
        }

        public virtual void DrawSide(IGraphics2D G, ElevationContext context, bool showDash)
        {
        }

        public virtual List<float> GetAvailableDepths()
        {
            return new List<float>();
        }

        public virtual List<float> GetAvailableHeights()
        {
            return new List<float>();
        }

        public virtual string GetLabel()
        {
            return "";
        }

        public virtual Image GetTexture()
        {
            // A null result here means no texture.
            return null;
        }
    }
}
