using System;
using System.Drawing;

namespace Utils.Core;

/// <summary>
///     This converter converts color object to and from text.
/// </summary>
public class ColorConverter : AbstractConverter
{
    /// <summary>
    ///     This method is responsible for converting a text to a object of a specified type.
    /// </summary>
    /// <param name="text">the text to be converted into a color object.</param>
    /// <param name="type">the type of the object to convert.</param>
    /// <returns>
    ///     the color object that represents the color object that represents the specified text..
    /// </returns>
    public override object FromText(string text, Type type)
    {
        // The text is the signed 32-bit ARGB value written by ToText. Null or non-numeric text
        // makes int.Parse throw, and nothing here catches it.
        return Color.FromArgb(int.Parse(text));
    }
    /// <summary>
    ///     This method is responsible for converting a color object to a text.
    /// </summary>
    /// <param name="obj">the color object to convert.</param>
    /// <param name="type">the type of the object to convert.</param>
    /// <returns>the text that represents the color object in the current context.</returns>
    public override string ToText(object obj, Type type)
    {
        // Opaque red, 0xFFFF0000, is written as -65536 because the alpha byte sets the sign bit.
        return ((Color)obj).ToArgb().ToString();
    }
    /// <summary>
    ///     Convert object with a format (present for float, double)
    /// </summary>
    public override string ToText(string format, object obj, Type type)
    {
        // The format is ignored for colors.
        return ((Color)obj).ToArgb().ToString();
    }
}
