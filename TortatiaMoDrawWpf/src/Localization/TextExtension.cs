/*
 * A XAML markup extension that turns a localization key into display text through Foundation's
 * Globalization lookup. The text can be English, French, both languages, or the lookup's default
 * language. ProvideValue only forwards the Key, Culture and Separator properties to the static
 * GetText, which code can also call directly.
 */
using Foundation;
using System;
using System.Windows.Markup;

namespace Tortatia.MoDraw.Wpf.Localization
{
    [MarkupExtensionReturnType(typeof(string))]
    public class TextExtension : MarkupExtension
    {
        #region Properties

        public string Key { get; set; } = "";
        public TextCulture Culture { get; set; }
        public string Separator { get; set; } = "\n";

        #endregion


        #region Constructors

        public TextExtension() { }
        public TextExtension(string key) { this.Key = key; }

        #endregion


        #region Methods

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return GetText(Key, Culture, Separator);
        }

        public static string GetText(string key, TextCulture culture, string separator = "\n")
        {
            switch (culture)
            {
                case TextCulture.English:
                    return Globalization.GetText(key, "en");

                case TextCulture.French:
                    return Globalization.GetText(key, "fr");

                case TextCulture.Bilingual:
                    return GetBilingualText(key, separator);

                // Any other Culture value calls the lookup without a language argument.
                default:
                    return Globalization.GetText(key);
            }
        }

        private static string GetBilingualText(string key, string separator)
        {
            string french = Globalization.GetText(key, "fr");
            string english = Globalization.GetText(key, "en");

            // Bilingual text is French, then the separator, then English. When both lookups return
            // the same string it appears once: "A" and "B" give "A\nB", but "A" and "A" give "A".
            if (french == english) return french;

            return french + separator + english;
        }

        #endregion
    }
}
