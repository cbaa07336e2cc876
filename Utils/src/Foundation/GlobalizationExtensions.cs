namespace Foundation
{
    /// <summary>
    /// Globalization's lookups called on the text itself ("Carriage Color :".SysString()).
    /// </summary>
    public static class GlobalizationExtensions
    {
        public static string SysString(this string value)
        {
            return Globalization.SysString(value);
        }

        public static string GetText(this string text)
        {
            return Globalization.GetText(text);
        }
    }
}
