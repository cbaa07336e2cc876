namespace Tortatia.MoDraw.Wpf.Localization
{
    /// <summary>
    /// Language of a text given by TextExtension; Default follows the program's current culture.
    /// </summary>
    public enum TextCulture
    {
        Default,
        English,
        French,
        Bilingual
    }
}
