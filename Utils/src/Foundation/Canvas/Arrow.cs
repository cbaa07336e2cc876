/*
 * Draws a small filled black triangular arrow head at a point, turned either to a named direction
 * or to any angle in degrees. The direction overload maps the enum to an angle and hands off to
 * the angle overload. That overload draws one triangle inside a Save/Restore pair, so its
 * translate-and-rotate never reaches later drawing. Width and Height are static, so SetSize and
 * SetDefault change every arrow at once.
 */
using System;
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    public class Arrow
    {
        public enum Direction
        {
            Left,
            Right,
            Up,
            Down,
            Custom,
            Double,
            UpLeft,
            // No arrow head: the comment only points at its anchor (NONE) or stands centred on it
            // (CENTER1).
            NONE,
            CENTER1,
            // The same directions under the other names the drawings use.
            Top = Up,
            eRight = Right
        }

        public static float Width = 1.5f;
        public static float Height = 1.5f;

        public Direction eDirection;

        public bool IsVisible;

        public Arrow()
        {
            IsVisible = true;
        }

        public void Draw(IGraphics2D drawer, float x, float y)
        {
            // Custom draws at angle 0. Top and eRight share the values of Up and Right and so take
            // those cases. Double lands in default and throws.
            float angle = 0;
            switch (eDirection)
            {
                case Direction.Left:
                    angle = 0;
                    break;

                case Direction.Right:
                    angle = 180;
                    break;

                case Direction.Up:
                    angle = 270;
                    break;

                case Direction.Down:
                    angle = 90;
                    break;

                case Direction.UpLeft:
                    angle = 315;
                    break;

                case Direction.Custom:
                    break;

                case Direction.NONE:
                case Direction.CENTER1:
                    return;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            Draw(drawer, x, y, angle);
        }

        public void Draw(IGraphics2D drawer, float x, float y, float angle)
        {
            if (!IsVisible)
            {
                return;
            }
            // The tip sits at the origin and the base lies at x = Height, spanning 2 × Width. At
            // angle 0 the head therefore points toward negative x, which is why Left maps to 0.
            var arrow = new GenericCollection<PointF>
            {
                new PointF(0, 0),
                new PointF(Height, -Width),
                new PointF(Height, Width)
            };
            drawer.Save();
            drawer.TranslateRotate(x, y, angle);
            drawer.SetBackGround(Color.Black);
            drawer.FillPolygon(arrow);
            drawer.Restore();
        }

        public static void SetDefault()
        {
            SetSize(1.5f,1.5f);
        }

        public static void SetSize(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}
