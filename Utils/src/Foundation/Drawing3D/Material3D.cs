/*
 * Describes how a surface looks: a colour, an image, transparency, a repeat distance and a parent
 * flag. Instances are interned. Each factory builds a candidate and returns an equal instance
 * already held in a static list, or registers the candidate itself. A material created without an
 * image gets a generated solid 128×128 bitmap, cached per colour. Because of that cache,
 * colour-only materials of the same colour share one Image object and compare equal. Both static
 * caches grow for the life of the process.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Foundation.Drawing3D
{
    public class Material3D
    {
        public Color Color { get; }
        public Image Image { get; }
        public bool Transparency { get; }
        public double RepeatDistance { get; }
        public bool IsParent { get; }

        /// <summary>
        /// True only when the caller supplied an image; Image itself is never null, because the
        /// constructor falls back to the generated colour image.
        /// </summary>
        public bool HasImage { get; }
        /// <summary>
        /// Depends on Color alone, so GetFromImage(image) reports IsEmpty as true even though it
        /// carries an image.
        /// </summary>
        public bool IsEmpty => Color.IsEmpty;

        private static Dictionary<Color, Image> Images { get; } = new Dictionary<Color, Image>();
        private static List<Material3D> Materials { get; } = new List<Material3D>();

        private Material3D(Color color, Image image, bool transparency, double repeatDistance, bool isParent)
        {
            Color = color;
            HasImage = image != null;
            Image = image ?? FromImage(color);
            Transparency = transparency;
            RepeatDistance = repeatDistance;
            IsParent = isParent;
        }

        private static Image FromImage(Color color)
        {
            // Each colour's bitmap is created on its first request and then reused, which is what
            // lets equal colours compare equal under the reference check on Image.
            if (!Images.ContainsKey(color))
                Images.Add(color, CreateImage(color));
            return Images[color];
        }

        private static Material3D FromMaterial(Material3D material)
        {
            // Linear search through every interned material, using the static Equals below; the
            // first match is returned and the new candidate is discarded.
            var result = Materials.FirstOrDefault(x => Equals(x, material));
            if (result == null)
                Materials.Add(material);
            return result ?? material;
        }

        public static Material3D GetFromColor(Color color, bool transparency = false, bool isParent = false)
        {
            // Colour-only materials always use a repeat distance of 0.
            return FromMaterial(new Material3D(color, null, transparency, 0, isParent));
        }

        public static Material3D GetFromColorOrImage(Color color, Image image, double repeatDistance)
        {
            return FromMaterial(new Material3D(color, image, false, repeatDistance, false));
        }

        public static Material3D GetFromImage(Image image, int repeatDistance = 0, bool transparency = false)
        {
            return FromMaterial(new Material3D(Color.Empty, image, transparency, repeatDistance, false));
        }

        public static Material3D GetFromImage(Color color, Image image, int repeatDistance, bool transparency = false)
        {
            return FromMaterial(new Material3D(color, image, transparency, repeatDistance, false));
        }

        /// <summary>
        /// Lets a Color be used where a material is expected; the result goes through the same
        /// interning as GetFromColor.
        /// </summary>
        public static implicit operator Material3D(Color color)
        {
            return GetFromColor(color);
        }

        public static implicit operator Color(Material3D material)
        {
            return material.Color;
        }


        private static Image CreateImage(Color color)
        {
            // The Graphics and the brush are disposed after the fill, while the bitmap is returned
            // and kept in the Images cache.
            var result = new Bitmap(128, 128);
            using (var graphics = Graphics.FromImage(result))
            using (var brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, 0, 0, 128, 128);
                graphics.Flush();
                return result;
            }
        }

        /// <summary>
        /// Compares every property, with Image compared by reference. Two materials whose images
        /// have identical pixels but are different objects are therefore treated as distinct.
        /// </summary>
        public static bool Equals(Material3D a, Material3D b)
        {
            if (!a.Color.Equals(b.Color)) return false;
            if (a.Image != b.Image) return false;
            if (!a.Transparency.Equals(b.Transparency)) return false;
            if (!a.RepeatDistance.Equals(b.RepeatDistance)) return false;
            if (!a.IsParent.Equals(b.IsParent)) return false;
            return true;
        }
    }
}
