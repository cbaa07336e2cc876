/*
 * Singleton that draws a legend box of component symbols. Each Draw rebuilds the item list from
 * eight fixed legend names plus the legend items of every system in the current room, with
 * duplicates removed. It sizes Height from the item count and draws a background rectangle and the
 * "Legend" component. Items are then drawn top to bottom at evenly spaced Y values.
 */
using System;
using System.Linq;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class MoDrawLegend
    {
        public readonly static MoDrawLegend Instance = new();
        public float Height = 3;
        private readonly GenericCollection<object> Items = new();
        private float stepY;
        private float Y;

        public void Draw(Foundation.Canvas.IGraphics2D G, float X, float Y)
        {
            Initialize(G);
            // Items are cast to string, so every entry from GetLegendItems must be a string or the
            // loop throws InvalidCastException.
            foreach (string item in Items)
            {
                AddItem(G, item);
            }
        }

        private void AddItem(Foundation.Canvas.IGraphics2D G, string name)
        {
            Products.Shared.Products.Library.DrawComponent(G, name, 0.1f, Y);
            Y -= stepY;
        }
        private void Initialize(Foundation.Canvas.IGraphics2D G)
        {
            Initialize_Items();
            Y = Height - 0.6f;
            G.DrawRectangle(0, 0, 3, Height, System.Drawing.Color.Black, System.Drawing.Color.Beige);
            var legend = Products.Shared.Products.Library.GetComponent("Legend");
            if (legend is not null)
            {
                legend.SetProperty("Height", Height);
                legend.Draw(G);
            }
            // Must follow Initialize_Items, which sets Count and Height. Count is at least 8, so
            // the divisor is at least 7. With 8 items, Height is 3, Y starts at 2.4 and stepY is
            // 2.3/7, about 0.329, so the last item lands at 0.1.
            stepY = (Y - 0.1f) / (Items.Count - 1);
        }
        private void Initialize_Items()
        {
            Items.Clear();
            Items.AddUnique("LegendSFFOnFloor");
            Items.AddUnique("LegendDFFOnFloor");
            Items.AddUnique("LegendSFF");
            Items.AddUnique("LegendDFF");
            Items.AddUnique("LegendSFM");
            Items.AddUnique("LegendDFM");
            Items.AddUnique("LegendDFFullBack");
            Items.AddUnique("LegendSwayBrace");
            foreach (var item in MoDrawMain.Instance.Project.CurrentRoom.Systems)
            {
                Items.AddRangeUnique(item.SystemTortatia.GetLegendItems());
            }
            // 0.6 of header plus 0.25 per item, with a minimum of 3. Nine items give 2.85, raised
            // to 3; ten give 3.1.
            Height = Math.Max(3, 0.6f + Items.Count * 0.25f);
        }
    }
}
