/*
 * Keeps a fixed catalogue of paint colours, each a ColorDescription that pairs a series, a code
 * name and a display text with a 3D material and an image path. It answers questions about a
 * colour given only its code name. Name lookups go through GetColorDescription, which searches
 * AllColors: the choosable list plus five extra entries. Each question chooses its own fallback
 * for unknown names. ChoosableColors feeds ColorChoices for selection lists, OfferedColors is a
 * separate shorter list, and GetMaterial falls back to the wood panel chart and then to the
 * default colour's material.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Tortatia.MoDesigner;
using Utils.Core;
using Utils.Data;
using Foundation.Drawing3D;

namespace Tortatia.MoMoney
{
    public static class ColorChart
    {
        /// <summary>
        /// The Is* checks below compare Serie against these four exact strings, so a description
        /// only matches a check when its series is one of these values.
        /// </summary>
        const string Standard = "Standard";
        const string Metallic = "Metallic";
        const string CustomMetallic = "CustomMetallic";
        const string Custom = "Custom";

        /// <summary>
        /// GetDescription special-cases the name "FOLLOW" and shows it as "[UNDEFINED] Default".
        /// This entry is also the fallback description for IsDiscontinued, IsMetallic and
        /// IsCustomMetallic.
        /// </summary>
        public static readonly ColorDescription Default = new ColorDescription(Standard, "FOLLOW", "Default");
        static readonly ColorDescription Beige = new ColorDescription(Standard, "100.003", "Beige");
        /// <summary>
        /// The DiscontinuedSince2019 method is passed in rather than a bool, so every
        /// Discontinued() call runs the check again against the current Clock year.
        /// </summary>
        static readonly ColorDescription Parchment = new ColorDescription(Standard, "100.006", "Parchment", DiscontinuedSince2019);
        static readonly ColorDescription ArticWhite = new ColorDescription(Standard, "101.006", "Artic White");
        public static readonly ColorDescription PureWhite = new ColorDescription(Standard, "101.007", "Pure White");
        static readonly ColorDescription PolarWhiteAntiBacterien = new ColorDescription(Standard, "101.008", "Polar White (Clean Room)");
        static readonly ColorDescription DeepBlue = new ColorDescription(Standard, "102.005", "Deep Blue", DiscontinuedSince2019);
        static readonly ColorDescription Bronze = new ColorDescription(Metallic, "103.004", "Bronze", DiscontinuedSince2019);
        public static readonly ColorDescription AgricultureWhite = new ColorDescription(Standard, "101.009", "Powder Food Grade White");
        static readonly ColorDescription BellaBlue = new ColorDescription(Standard, "102.006", "Bella Blue");
        static readonly ColorDescription PearlGrey = new ColorDescription(Standard, "104.006", "Pearl Grey");
        static readonly ColorDescription StarrySilver = new ColorDescription(Metallic, "104.014", "Starry Silver");
        static readonly ColorDescription CharcoalGrey = new ColorDescription(Standard, "104.015", "Charcoal Grey");
        static readonly ColorDescription Silver = new ColorDescription(Metallic, "104.017", "Silver", DiscontinuedSince2019);
        public static readonly ColorDescription HDGrey = new ColorDescription(Standard, "104.018", "HD Grey");
        public static readonly ColorDescription Yellow = new ColorDescription(Standard, "105.001", "Yellow");
        public static readonly ColorDescription RubyRed = new ColorDescription(Standard, "115.005", "Ruby Red", DiscontinuedSince2019);
        public static readonly ColorDescription TortatiaRed = new ColorDescription(Standard, "115.006", "Tortatia Red");
        public static readonly ColorDescription TortatiaGreen = new ColorDescription(Standard, "GREEN", "Green");
        static readonly ColorDescription Taupe = new ColorDescription(Standard, "118.001", "Taupe");
        public static readonly ColorDescription Black = new ColorDescription(Standard, "204.002", "Black");
        public static readonly ColorDescription PolarWhiteFDA = new ColorDescription(Standard, "101.010", "Polar White FDA");
        static readonly ColorDescription PolarWhite = new ColorDescription(Standard, "401.001", "Polar White");
        static readonly ColorDescription SilverVein = new ColorDescription(Metallic, "404.002", "Silver Vein");
        static readonly ColorDescription CustomMetallicColor = new ColorDescription(CustomMetallic, "998.000", "Custom Metallic");
        static readonly ColorDescription CustomColor = new ColorDescription(Custom, "999.999", "Custom");
        static readonly ColorDescription CustomColor2 = new ColorDescription(Custom, "999.998", "Custom #2");

        /// <summary>
        /// Rebuilt on each access. Keys are colour names, so the names in ChoosableColors must stay
        /// distinct or ToDictionary throws. Each value pairs the image path with the bracketed text
        /// from GetDescription.
        /// </summary>
        public static Dictionary<string, PropertyChoice> ColorChoices
            => ChoosableColors.ToDictionary(
                colorDescription => colorDescription.Name,
                colorDescription => new PropertyChoice(colorDescription.GetImageLink(), colorDescription.GetDescription())
            );

        /// <summary>
        /// Returns a new list on each access, so changing a returned list does not affect later
        /// calls. Unlike OfferedColors, it includes the discontinued and custom entries.
        /// </summary>
        public static IEnumerable<ColorDescription> ChoosableColors
            => new List<ColorDescription>
            {
                Default, PolarWhite, PolarWhiteFDA, PolarWhiteAntiBacterien, PureWhite, ArticWhite, Beige, Taupe, PearlGrey, CharcoalGrey, Black, TortatiaRed, BellaBlue, StarrySilver, SilverVein, Parchment,
                DeepBlue, RubyRed, Silver, CustomMetallicColor, CustomColor, CustomColor2
            };

        /// <summary>
        /// Not a subset of ChoosableColors: HDGrey appears here, but name lookups only reach it
        /// through AllColors.
        /// </summary>
        public static IEnumerable<ColorDescription> OfferedColors
            => new List<ColorDescription>
            {
                Default, PolarWhiteFDA, PureWhite, ArticWhite, Beige, Taupe, PearlGrey, HDGrey, CharcoalGrey, Black, TortatiaRed, BellaBlue, StarrySilver, SilverVein
            };

        /// <summary>
        /// Union compares by reference, since ColorDescription does not override Equals, and keeps
        /// the first occurrence. The five extra colours can be found by name but never appear in
        /// ColorChoices.
        /// </summary>
        static IEnumerable<ColorDescription> AllColors
            => ChoosableColors.Union(new[] { AgricultureWhite, HDGrey, Yellow, TortatiaGreen, Bronze });

        /// <summary>
        /// CustomColor is the fallback here, so any name not in the chart counts as custom; for
        /// example, "123.456" gives true. The three checks below fall back to Default and give
        /// false for the same name.
        /// </summary>
        public static bool IsCustom(string color) => GetColorDescription(color, CustomColor).Serie == Custom;
        public static bool IsDiscontinued(string color) => GetColorDescription(color).Discontinued();
        public static bool IsMetallic(string color) => GetColorDescription(color).Serie == Metallic;
        public static bool IsCustomMetallic(string color) => GetColorDescription(color).Serie == CustomMetallic;

        public static Material3D GetMaterial(string color)
        {
            // A null fallback separates an unknown colour from a real match, so names outside the
            // chart can try the wood panel chart next.
            var colorDescription = GetColorDescription(color, null);
            if (colorDescription != null)
                return colorDescription.Material3D;
            var woodPanelDescription = WoodPanelChart.GetWoodPanelDescription(color);
            // A wood panel description wins only when it carries a material. Otherwise the default
            // colour's material is returned rather than null.
            if (woodPanelDescription.Material3D != null)
                return woodPanelDescription.Material3D;
            return Default.Material3D;
        }

        static ColorDescription GetColorDescription(string name)
        {
            return GetColorDescription(name, Default);
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name in AllColors order, where the first match
        /// wins. When nothing matches, colorDefault is returned, and it may be null.
        /// </summary>
        static ColorDescription GetColorDescription(string name, ColorDescription colorDefault)
        {
            foreach (var colorDescription in AllColors)
                if (colorDescription.Name == name)
                    return colorDescription;
            return colorDefault;
        }

        /// <summary>
        /// Runs at call time, not at type initialisation, so whether the flagged colours count as
        /// discontinued depends on the year Clock.Now reports at that moment.
        /// </summary>
        static bool DiscontinuedSince2019()
        {
            return Clock.Now.Year >= 2019;
        }
    }

    /// <summary>
    /// All fields are public and writable, so they can change after construction. ImageLink is not
    /// recomputed if Name changes.
    /// </summary>
    public class ColorDescription
    {
        public Material3D Material3D;
        public string Description;
        public string ImageLink;
        public string Name;
        public string Serie;
        /// <summary>
        /// Neither constructor leaves this null: a missing callback becomes one that returns false.
        /// </summary>
        public Func<bool> Discontinued;

        public ColorDescription(string serie, string name, string description, Func<bool> discontinued = null)
        {
            Serie = serie;
            Name = name;
            Description = description;
            Material3D = GetMaterial3D(name);
            // The image path is derived from Name only, e.g. "101.007" gives
            // "Tortatia/Resources/Colors/101.007.png", whether or not the file exists.
            ImageLink = "Tortatia/Resources/Colors/" + name + ".png";
            if (discontinued != null)
                Discontinued = discontinued;
            else
                Discontinued = (() => false);
        }

        /// <summary>
        /// Builds the material directly from the given Color without asking the material library.
        /// Entries made this way never report discontinued.
        /// </summary>
        public ColorDescription(string serie, string name, string description, Color color)
        {
            Serie = serie;
            Name = name;
            Description = description;
            Material3D = Material3D.GetFromColor(color);
            ImageLink = "Tortatia/Resources/Colors/" + name + ".png";
            Discontinued = (() => false);
        }

        /// <summary>
        /// Produces text such as "[Standard] 101.007 Pure White", or "[Discontinued, Standard]
        /// 100.006 Parchment" while the callback returns true. The "FOLLOW" entry gives
        /// "[UNDEFINED] Default" instead.
        /// </summary>
        public string GetDescription()
        {
            var notice = new List<string>();
            if (Discontinued())
                notice.Add("Discontinued");
            notice.Add(Serie);
            var noticeText = string.Join(", ", notice.ToArray());
            return Name == "FOLLOW" ? $"[UNDEFINED] {Description}" : $"[{noticeText}] {Name} {Description}";
        }

        public Image GetImage()
        {
            return Material3D.Image;
        }

        public string GetImageLink()
        {
            return ImageLink;
        }

        /// <summary>
        /// Every "T" in the argument is removed before the exact compare, so both "T101.007" and
        /// "101.007" match Pure White.
        /// </summary>
        public bool IsColor(string color)
        {
            return Name == color.Replace("T", "");
        }

        /// <summary>
        /// When the library has no definition for the name, a fixed plain colour is used. Otherwise
        /// the library's colour, texture image and repeat distance are combined into one material.
        /// </summary>
        static Material3D GetMaterial3D(string name)
        {
            var materialDef = MoDesignerLibrary.GetMaterial(name);
            if (materialDef == null)
                return Material3D.GetFromColor(Color.FromArgb(255, 243, 239, 229));
            return Material3D.GetFromColorOrImage(materialDef.GetColor(), materialDef.Texture.GetImage(), materialDef.RepeatDistance);
        }
    }
}
