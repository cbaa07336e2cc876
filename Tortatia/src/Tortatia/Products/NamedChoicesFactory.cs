/*
 * Builds two color lists, NewStandardColors and StandardColors, and adds both to a library's
 * NamedChoices collection. AppendToLibrary is the single entry point, and each Create_ method
 * makes a fresh NamedChoice, fills its Choices through Helper.Add with one lambda per entry, and
 * returns it. The two lists hold the same twenty entries in the same order, and each entry pairs a
 * quoted code as Value with a bracket-tagged Description. Every call builds new objects rather
 * than reusing earlier ones.
 */
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    /// <summary>
    /// Static and without state, so nothing is cached between calls and every call to a builder
    /// produces a separate NamedChoice instance.
    /// </summary>
    static class NamedChoicesFactory
    {
        /// <summary>
        /// Adds NewStandardColors first and then StandardColors. The Color property of the
        /// WheelBase product refers to StandardColors by name, and in this code that list is
        /// supplied only here.
        /// </summary>
        public static void AppendToLibrary(Tortatia.MoDesigner.Library library)
        {
            library.NamedChoices.Add(Create_NewStandardColors());

            library.NamedChoices.Add(Create_StandardColors());

        }
        /// <summary>
        /// Builds the list named NewStandardColors with twenty entries. Its content matches
        /// Create_StandardColors entry for entry, but the two are written out separately, so a
        /// change to one list is not carried to the other and must be repeated there if both are to
        /// stay alike.
        /// </summary>
        static NamedChoice Create_NewStandardColors()
        {
            var namedChoice = new NamedChoice { Name = "NewStandardColors" };
            // Helper.Add is given the target collection and a lambda that fills in one choice.
            // Each lambda here only assigns Value and Description.
            Helper.Add(namedChoice.Choices, choice =>
            {
                // The verbatim literal doubles each quote, so Value holds the code wrapped in
                // double quotes. For example, @"""401.001""" becomes the nine characters
                // "401.001", counting both quote marks.
                choice.Value = @"""401.001""";
                // Each description starts with a bracketed tag, here [Standard], followed by the
                // same code as Value without quotes and then a display name.
                choice.Description = @"[Standard] 401.001 Polar White";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""101.008""";
                choice.Description = @"[Standard] 101.008 Polar White (CLEAN ROOM)";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""101.007""";
                choice.Description = @"[Standard] 101.007 Pure White";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""101.006""";
                choice.Description = @"[Standard] 101.006 Artic White";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""100.003""";
                choice.Description = @"[Standard] 100.003 Beige";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""118.001""";
                choice.Description = @"[Standard] 118.001 Taupe";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.006""";
                choice.Description = @"[Standard] 104.006 Pearl Grey";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.015""";
                choice.Description = @"[Standard] 104.015 Charcoal Grey";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""204.002""";
                choice.Description = @"[Standard] 204.002 Black";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""115.006""";
                choice.Description = @"[Standard] 115.006 Tortatia Red";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""102.006""";
                choice.Description = @"[Standard] 102.006 Bella Blue";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                // From here the tag [Metallic] appears on three entries spread through the list:
                // 104.014, 404.002 and, further down, 104.017. Entries are therefore not grouped
                // by tag.
                choice.Value = @"""104.014""";
                choice.Description = @"[Metallic] 104.014 Starry Silver";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""404.002""";
                choice.Description = @"[Metallic] 404.002 Silver Vein";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""100.006""";
                choice.Description = @"[Standard] 100.006 Parchment";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""102.005""";
                choice.Description = @"[Standard] 102.005 Deep Blue";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""115.005""";
                choice.Description = @"[Standard] 115.005 Ruby Red";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.017""";
                choice.Description = @"[Metallic] 104.017 Silver";
            });
            // The last three entries carry a tag that starts with Custom. 998.000 is paired with
            // Metallic, while 999.999 and 999.998 are paired with Standard.
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""998.000""";
                choice.Description = @"[Custom, Metallic] 998.000 Special Metallic";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""999.999""";
                choice.Description = @"[Custom, Standard] 999.999 Custom";
            });
            // Value codes are distinct within the list. 999.998 comes after 999.999, so the list
            // is not sorted by code.
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""999.998""";
                choice.Description = @"[Custom, Standard] 999.998 Custom #2";
            });
            // The filled NamedChoice goes back to AppendToLibrary, which adds it to the library;
            // nothing in this class keeps its own reference to it.
            return namedChoice;
        }
        /// <summary>
        /// Builds StandardColors, the list that the WheelBase Color property points to. Its entries
        /// and their order are the same twenty as in NewStandardColors.
        /// </summary>
        static NamedChoice Create_StandardColors()
        {
            // This name string is what ReferenceChoice("StandardColors") uses in the wheel base
            // factory, so renaming it here breaks that link unless both change together.
            var namedChoice = new NamedChoice { Name = "StandardColors" };
            // Same pattern as above: one Helper.Add call per entry, with a lambda setting a quoted
            // Value and a tagged Description.
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""401.001""";
                choice.Description = @"[Standard] 401.001 Polar White";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""101.008""";
                choice.Description = @"[Standard] 101.008 Polar White (CLEAN ROOM)";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""101.007""";
                choice.Description = @"[Standard] 101.007 Pure White";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""101.006""";
                choice.Description = @"[Standard] 101.006 Artic White";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""100.003""";
                choice.Description = @"[Standard] 100.003 Beige";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""118.001""";
                choice.Description = @"[Standard] 118.001 Taupe";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.006""";
                choice.Description = @"[Standard] 104.006 Pearl Grey";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.015""";
                choice.Description = @"[Standard] 104.015 Charcoal Grey";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""204.002""";
                choice.Description = @"[Standard] 204.002 Black";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""115.006""";
                choice.Description = @"[Standard] 115.006 Tortatia Red";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""102.006""";
                choice.Description = @"[Standard] 102.006 Bella Blue";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.014""";
                choice.Description = @"[Metallic] 104.014 Starry Silver";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""404.002""";
                choice.Description = @"[Metallic] 404.002 Silver Vein";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""100.006""";
                choice.Description = @"[Standard] 100.006 Parchment";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""102.005""";
                choice.Description = @"[Standard] 102.005 Deep Blue";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""115.005""";
                choice.Description = @"[Standard] 115.005 Ruby Red";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""104.017""";
                choice.Description = @"[Metallic] 104.017 Silver";
            });
            // The three Custom-tagged entries come last here too, so both lists end on the same
            // 999.998 entry.
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""998.000""";
                choice.Description = @"[Custom, Metallic] 998.000 Special Metallic";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""999.999""";
                choice.Description = @"[Custom, Standard] 999.999 Custom";
            });
            Helper.Add(namedChoice.Choices, choice =>
            {
                choice.Value = @"""999.998""";
                choice.Description = @"[Custom, Standard] 999.998 Custom #2";
            });
            // Returned to AppendToLibrary, which adds it after NewStandardColors.
            return namedChoice;
        }
    }
}
