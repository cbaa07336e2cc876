/*
 * Describes one floor rectangle, splits it into panels along its width, and draws it in plan with
 * an optional size label.
 */
using Foundation;
using Foundation.Canvas;
using static Foundation.UnitSystem;
using System;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.MoSystems.ArtRack
{
    public class ArtRackFloorRectangle
    {
        public float Height;

        public float Width;

        public float X;

        public float Y;

        public ArtRackFloorRectangle(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public void DrawPlan(IGraphics2D G, bool comment)
        {
            G.DrawRectangle(X, Y, Width, Height, global::System.Drawing.Color.Black, global::System.Drawing.Color.White);

            if (comment)
            {
                DrawPlanComment(G);
            }
        }

        public List<ArtRackFloorRectangle> GetFloors()
        {
            List<ArtRackFloorRectangle> rectangles = new List<ArtRackFloorRectangle>();
            float count = MathService.Floor(Width / 47.375f);
            float remainder = Width - (count * 47.375f);

            // A leftover under 12 is merged into the last full panel. Width 100 gives two full
            // panels and 5.25, which becomes one 47.375 panel and one 52.625 piece. Width 120
            // keeps three pieces, the last one 25.25. A width under 47.375 yields a single piece
            // of that width, and a width of 0 yields none.
            if (remainder > 0 && remainder < 12 && count > 0)
            {
                count -= 1;
                remainder += 47.375f;
            }

            // Panels start at X.
            float x = X;
            for (int i = 0; i < count; ++i)
            {
                rectangles.Add(new ArtRackFloorRectangle(x, Y, 47.375f, Height));
                x += 47.375f;
            }

            if (remainder > 0)
            {
                rectangles.Add(new ArtRackFloorRectangle(x, Y, remainder, Height));
            }

            return rectangles;
        }

        /// <summary>
        /// The label reads PLYWOOD, then the width, X and the height, each passed through
        /// Measure.Format; it is registered with the shared Legend and centred in the rectangle.
        /// </summary>
        private void DrawPlanComment(IGraphics2D G)
        {
            String comment = Globalization.GetDocumentText("PLYWOOD \r\n");
            comment += Measure.Format(Width, 8);
            comment += " X ";
            comment += Measure.Format(Height, 8);
            G.DrawText(X + Width / 2, Y + Height / 2, Legend.Instance.AddItem(comment, true), true, TextAlign.Center, TextAlign.Center);
        }
    }
}
