/*
 * Pairs a value of any type with display text and an optional image, forming one selectable entry;
 * the two-argument constructor leaves Image null.
 */
using System.Drawing;

namespace Tortatia.Products.Shared
{
    public class Choice<T>
    {
        public T Value { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }

        public Choice(T value, string description)
        {
            Value = value;
            Description = description;
        }

        public Choice(T value, string description, Image image)
        {
            Value = value;
            Description = description;
            Image = image;
        }
    }
}
