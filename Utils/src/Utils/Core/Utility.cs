/*
 * Static helpers: cropping an image to its non-transparent pixels, fitting one size centred inside
 * another while keeping its aspect ratio, small float-list helpers, DBNull-aware reads of database
 * values, and parsing measures whose last digit counts eighths.
 */
using Clipper2Lib;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Utils.Core
{
    public class Utility
    {
        public const float EPSILON = 0.001f;

        /// <summary>
        /// Scans every pixel and takes the union of all pixels that are not fully transparent. For
        /// example, opaque pixels at (2,3) and (5,7) give a box at X 2, Y 3, width 4, height 5. A
        /// fully transparent image leaves the box empty, so creating the 0×0 bitmap throws; that
        /// failure, like any other, returns the original image.
        /// </summary>
        public static Image AutoCropImage(Image image)
        {
            try
            {
                Bitmap bitmap = new Bitmap(image);
                Rectangle cropRect = Rectangle.Empty;
                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        if (bitmap.GetPixel(i, j).A != 0)
                        {
                            Rectangle pixelRect = new Rectangle(i, j, 1, 1);
                            cropRect = cropRect.IsEmpty ? pixelRect : Rectangle.Union(cropRect, pixelRect);
                        }
                    }
                }
                Bitmap target = new Bitmap(cropRect.Width, cropRect.Height);
                using (Graphics g = Graphics.FromImage(target))
                {
                    // The source rectangle picks out the box, and it is drawn at the origin of the
                    // new bitmap.
                    g.DrawImage(image, 0, 0, cropRect, GraphicsUnit.Pixel);
                    g.Flush();
                    return target;
                }
            }
            catch (Exception)
            {
            }
            return image;
        }

        /// <summary>
        /// First tries filling the parent's width at the child's aspect ratio, and falls back to
        /// filling its height if that is too tall. For a child of 200×100 in a parent of 100×100,
        /// this gives 100×50 at Y 25; for 100×200, it gives 50×100 at X 25.
        /// </summary>
        public static RectangleF CenterRectangle(SizeF childRectangle, SizeF parentRectangle)
        {
            RectangleF childRect = new RectangleF(0, 0, childRectangle.Width, childRectangle.Height);
            RectangleF parentRect = new RectangleF(0, 0, parentRectangle.Width, parentRectangle.Height);

            RectangleF widthRect = new RectangleF(
                0,
                0,
                parentRect.Width,
                parentRect.Width * (childRect.Height / childRect.Width));

            RectangleF heightRect = new RectangleF(
                0,
                0,
                parentRect.Height * (childRect.Width / childRect.Height),
                parentRect.Height);

            RectangleF imageRect;
            if (widthRect.Width > parentRect.Width || widthRect.Height > parentRect.Height)
            {
                imageRect = heightRect;
            }
            else
            {
                imageRect = widthRect;
            }
            imageRect.X = (parentRect.Width - imageRect.Width) / 2;
            imageRect.Y = (parentRect.Height - imageRect.Height) / 2;
            return imageRect;
        }

        public static List<float> CreateOneValueList(float value) => new List<float>(1) { value };

        /// <summary>
        /// Returns a new list holding the values that are at least minvalue, in their original
        /// order.
        /// </summary>
        public static List<float> FilterMin(List<float> values, float minvalue)
        {
            var results = new List<float>();
            foreach (float value in values)
            {
                if (value >= minvalue)
                {
                    results.Add(value);
                }
            }
            return results;
        }

        /// <summary>
        /// DBNull maps to false, 0, 0 or "" in these readers; any other value goes through Convert,
        /// or through a string cast in GetString, which throws for non-strings.
        /// </summary>
        public static bool GetBoolean(object value) => value == DBNull.Value ? false : Convert.ToBoolean(value);
        public static int GetInteger(object value) => value == DBNull.Value ? 0 : Convert.ToInt32(value);

        public static float GetMeasure8th(string value) => GetMeasure8th(3, value);
        /// <summary>
        /// All characters except the last form the whole number, and the last digit counts eighths.
        /// For example, "123" gives 12 + 3/8 = 12.375. Text of any other length returns 0, and
        /// non-numeric text makes float.Parse throw.
        /// </summary>
        public static float GetMeasure8th(int length, string value)
        {
            if (value.Length == length)
            {
                float whole = float.Parse(value.Substring(0, length - 1));
                float fraction = float.Parse(value.Substring(length - 1, 1)) / 8;
                return whole + fraction;
            }
            return 0;
        }
        public static float GetSingle(object value) => value == DBNull.Value ? 0 : Convert.ToSingle(value);
        public static string GetString(object value) => value == DBNull.Value ? "" : (string)value;
    }
}
