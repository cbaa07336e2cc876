using Foundation;
using static Foundation.UnitSystem;
using DrawingNET;
using System;
using System.Collections.Generic;

namespace ProductsNET
{
  /// <summary>
  /// Defines a text filter manipulation.
  /// </summary>
  public class Filter
  {
    /// <summary>
    /// Create a text from <c>Boolean</c>.
    /// </summary>
    /// <param name="value"><c>Boolean</c></param>
    /// <returns>Text</returns>
    public static string FromBoolean(bool value)
    {
      if (!value) { return "False"; }
      return "True";
    }

    /// <summary>
    /// Create a text from <c>Float</c>.
    /// </summary>
    /// <param name="value"><c>Float</c></param>
    /// <returns>Text</returns>
    public static string FromFloat(float value)
    {
      // ToString uses the current culture. Replacing the comma turns a comma decimal separator
      // into a point, so 1,5 becomes 1.5, the form catalogue text uses.
      return value.ToString().Replace(",", ".");
    }

    /// <summary>
    /// Create a text from <c>Double</c>.
    /// </summary>
    /// <param name="value"><c>Double</c></param>
    /// <returns>Text</returns>
    public static string FromDouble(double value)
    {
      return value.ToString().Replace(",", ".");
    }

    /// <summary>
    /// Gets a list of fields from a text. A field is separated by a Tabulation character.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns>List of fields</returns>
    public static List<string> GetFields(string text)
    {
      // Line breaks are dropped and runs of the same separator collapsed. A leading or trailing
      // separator still yields an empty first or last field.
      text = FormatFields(text);
      return new List<string>(text.Split('\t'));
    }

    /// <summary>
    /// Get the first line from a text.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns>First line</returns>
    public static string GetFirstLine(string text)
    {
      // Split always returns at least one element, so empty text gives an empty first line rather
      // than throwing.
      return GetLines(text)[0];
    }

    /// <summary>
    /// Split lines from a text.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns>List of lines</returns>
    public static List<string> GetLines(string text)
    {
      // Only \n splits, so a trailing \r stays on each line. GetFields and Trim remove it later.
      return new List<string>(text.Split('\n'));
    }

    /// <summary>
    /// Merge a list of lines in a text. Each lines will be separated by a \r\n.
    /// </summary>
    /// <param name="lines">List of lines</param>
    /// <returns>Text</returns>
    public static string GetText(List<string> lines)
    {
      // Rejoining with \r\n keeps the text splittable by GetLines. The \r is then left on each
      // line again.
      return string.Join("\r\n", lines.ToArray());
    }

    /// <summary>
    /// Remove comments lines from a text.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns>Text</returns>
    public static string RemoveCommentLines(string text)
    {
      var lines = new List<string>();
      foreach (var line in GetLines(text))
      {
        // Only lines whose first non-blank character is # count as comments. A # later in a line
        // is kept as data.
        if (line.Trim().StartsWith("#")) { continue; }
        lines.Add(line);
      }
      return GetText(lines);
    }

    /// <summary>
    /// Remove empty lines from a text.
    /// </summary>
    /// <remarks>
    /// A emmpty line is a line that contains only spaces and tabulation characters.
    /// </remarks>
    /// <param name="text">Text</param>
    /// <returns>Text</returns>
    public static string RemoveEmptyLines(string text)
    {
      var lines = new List<string>();
      foreach (var line in GetLines(text))
      {
        // Trim removes spaces, tabs and \r, so a line holding only \r counts as empty.
        if (string.IsNullOrEmpty(line.Trim())) { continue; }
        lines.Add(line);
      }
      return GetText(lines);
    }

    /// <summary>
    /// Remove first line from a text.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns>Text</returns>
    public static string RemoveFirstLine(string text)
    {
      var lines = GetLines(text);
      // GetLines always returns at least one line, so this never throws. Single-line text becomes
      // empty.
      lines.RemoveAt(0);
      return GetText(lines);
    }

    /// <summary>
    /// Create <c>Float</c> from a text. The text should be a valid format.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns><c>Float</c></returns>
    public static float ToFloat(string text)
    {
      // Correction separator point of value
      text = text.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
      // Parse uses the current culture, which matches the separator substituted above. Invalid
      // text throws FormatException.
      return float.Parse(text);
    }

    /// <summary>
    /// Create <c>Integer</c> from a text. The text should be a valided format.
    /// </summary>
    /// <param name="text">Text</param>
    /// <returns><c>Integer</c></returns>
    public static int ToInteger(string text)
    {
      // Uses the current culture. Empty or non-numeric text throws.
      return int.Parse(text);
    }

    private static string FormatFields(string text)
    {
      // Convert Windows format
      text = Replace(text, "\r", "");
      // Removing \n joins all lines into one, so the text is expected to hold a single line.
      text = Replace(text, "\n", "");
      // Remove double separator
      text = RemoveDouble(text, " ");
      // Runs are collapsed before spaces become tabs. A space next to a tab therefore still leaves
      // two tabs and an empty field.
      text = RemoveDouble(text, "\t");
      // Convert to tabulation
      text = Replace(text, " ", "\t");
      return text;
    }

    private static string RemoveDouble(string text, string subtext)
    {
      string doubleText = subtext + subtext;
      // Loops because one Replace pass can leave pairs, e.g. four spaces become two, then one.
      while (text.Contains(doubleText))
      {
        text = text.Replace(doubleText, subtext);
      }
      return text;
    }

    private static string Replace(string text, string oldText, string newText)
    {
      return text.Replace(oldText, newText);
    }
  }
}
