using System;

namespace Utils.Core;

/// <summary>
///     This is an Abstract class implenting all behaviours of simple converters.
/// </summary>
public abstract class AbstractConverter
{
    /// <summary>
    ///     This method is responsible for converting a text to a object of a specified type.
    /// </summary>
    /// <param name="text">the text to be converted.</param>
    /// <param name="type">the type of the object to convert.</param>
    /// <returns>the object that represents the specified text.</returns>
    public abstract object FromText(string text, Type type);
    /// <summary>
    ///     This method is responsible for converting an object of specified type to a text.
    /// </summary>
    /// <param name="obj">the object to convert.</param>
    /// <param name="type">the type of the object to convert.</param>
    public abstract string ToText(object obj, Type type);
    /// <summary>
    ///     Convert object with a format (present for float, double)
    /// </summary>
    public abstract string ToText(string format, object obj, Type type);
}
