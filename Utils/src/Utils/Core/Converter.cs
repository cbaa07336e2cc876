using System;
using System.Collections.Generic;
using System.Drawing;

namespace Utils.Core;

/// <summary>
///     The <c>Converter</c> class is a singleton and as such has only one instance. This
///     Design has been chosen in order to improve performance. <BR></BR><BR></BR>
///     The purpose of this class is to provide new converters between values and strings
///     for simple objects, like Integer, Double, Single, Boolean, Color.
/// </summary>
public class Converter
{
    /// <summary>
    /// Built once, on first use of the class. The table is filled in the constructor and only read
    /// afterwards.
    /// </summary>
    private static readonly Converter Instance = new();
    private readonly Dictionary<Type, AbstractConverter> Converters = new();
    private Converter()
    {
        // Keys match exact types only, so int, double or a derived type finds no entry here.
        Converters.Add(typeof(Type), new TypeConverter());
        Converters.Add(typeof(float), new SingleConverter());
        Converters.Add(typeof(bool), new BooleanConverter());
        Converters.Add(typeof(Color), new ColorConverter());
        // Each geometry type gets its own GeometryConverter instance.
        Converters.Add(typeof(PointF), new GeometryConverter());
        Converters.Add(typeof(SizeF), new GeometryConverter());
        Converters.Add(typeof(RectangleF), new GeometryConverter());
        Converters.Add(typeof(string), new StringConverter());
        Converters.Add(typeof(DateTime), new DateTimeConverter());
        // Fallback for every type not listed above; GetConverter relies on this entry being
        // present.
        Converters.Add(typeof(object), new ObjectConverter());
    }
    /// <summary>
    ///     This static method is responsible for converting a text to a object of a specified type.
    /// </summary>
    /// <param name="type">the type of the object to search a converter for.</param>
    /// <param name="text">the text to be converted.</param>
    public static object FromString(Type type, string text)
    {
        return GetConverter(type).FromText(text, type);
    }
    /// <summary>
    ///     This method is responsible for converting a single value to a text.
    /// </summary>
    /// <param name="value">the single value to be converted into a string.</param>
    /// <returns>the string associated to the specified single.</returns>
    public static string SingleToString(float value)
    {
        return ToString(typeof(float), value);
    }
    /// <summary>
    ///     This method is responsible for providing an associated string for a specified single value with a format.
    /// </summary>
    /// <param name="format">the format of the object to convert.</param>
    /// <param name="value">the single value to convert.</param>
    /// <returns>the string associated to the specified single.</returns>
    public static string SingleToString(string format, float value)
    {
        return ToString(typeof(float), format, value);
    }
    /// <summary>
    ///     This method is responsible for providing an associated single value for a specified string.
    /// </summary>
    /// <param name="text">the string to convert into a single value.</param>
    /// <returns>the single associated to the specified string.</returns>
    public static float StringToSingle(string text)
    {
        // The unboxing cast needs the float converter to return a boxed float; any other result
        // throws InvalidCastException.
        return (float)FromString(typeof(float), text);
    }
    /// <summary>
    ///     This static method is responsible for converting a value of a specified onto a text.
    /// </summary>
    /// <param name="type">the type of the object to search a converter for.</param>
    /// <param name="value">the value to convert.</param>
    /// <returns>the text associated to the value in the context of the specified type</returns>
    public static string ToString(Type type, object value)
    {
        return GetConverter(type).ToText(value, type);
    }
    /// <summary>
    ///     Convert object with a format (present for float, double)
    /// </summary>
    public static string ToString(Type type, string format, object value)
    {
        return GetConverter(type).ToText(format, value, type);
    }
    private static AbstractConverter GetConverter(Type type)
    {
        // A type without its own entry, such as double, is handled by the ObjectConverter.
        return Instance.Converters.ContainsKey(type) ? Instance.Converters[type] : Instance.Converters[typeof(object)];
    }
}
