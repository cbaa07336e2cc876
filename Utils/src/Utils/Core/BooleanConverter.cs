using System;

namespace Utils.Core;

/// <summary>
///     This converter converts boolean object to and from text.
/// </summary>
public class BooleanConverter : AbstractConverter
{
    /// <summary>
    ///     This method is responsible for converting a text to a object of a specified type.
    /// </summary>
    /// <param name="text">the text to be converted into a boolean object.</param>
    /// <param name="type">the type of the object to convert.</param>
    /// <returns>the boolean object that represents the specified text..</returns>
    public override object FromText(string text, Type type)
    {
        // Null or empty text yields false. Text that Convert cannot read as a boolean is logged to
        // the console and also yields false, so bad input cannot be told apart from "False".
        try
        {
            return !string.IsNullOrEmpty(text) ? Convert.ChangeType(text, typeof(bool)) : (object)false;
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
            return false;
        }
    }
    /// <summary>
    ///     This method is responsible for converting a boolean object to a text.
    /// </summary>
    /// <param name="obj">the boolean object to convert.</param>
    /// <param name="type">the type of the object to convert.</param>
    /// <returns>the text that represents the boolean object in the current context.</returns>
    public override string ToText(object obj, Type type)
    {
        // Produces "True" or "False", which FromText reads back; an obj that is not a bool fails
        // the cast.
        return ((bool)obj).ToString();
    }
    /// <summary>
    ///     Convert object with a format (present for float, double)
    /// </summary>
    public override string ToText(string format, object obj, Type type)
    {
        // The format is ignored for booleans.
        return ((bool)obj).ToString();
    }
}
