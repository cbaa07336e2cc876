/*
 * Caches color lists, their member colors and the full color catalogue from a swappable color
 * service, then answers lookups against that cache. Every public query first calls Initialize,
 * which loads the data once until Reload clears the flag and loads it again. Color names are
 * matched after stripping the letters T, P and A, so different spellings of one code resolve to
 * the same catalogue entry. The results drive list filtering, validation, series lookup,
 * discontinuation checks and localized descriptions.
 */
using static Tortatia.MoMoney.Products.MoProductDB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoMoney.Products
{
    public class ColorListService
    {
        public const string SerieStandard = "Standard";
        public const string SerieMetallic = "Metallic";
        public const string SerieCustom = "Custom";
        public const string SerieCustomMetallic = "CustomMetallic";

        public static readonly ColorListService Instance = new ColorListService();

        private Dictionary<int, List<ColorDTO>> _colorsByListId;
        private Dictionary<int, ColorListDTO> _colorListsById;
        private List<ColorDTO> _allColors;
        private bool _initialized;

        /// <summary>
        /// Data is read from this service only while initializing, so a replacement takes effect on
        /// the next first load or Reload.
        /// </summary>
        public static IColorService ColorService = new ClientColorService();

        public void Initialize()
        {
            if (_initialized)
                return;

            var colorLists = ColorService.GetColorLists();
            var colorListItems = ColorService.GetColorListItems();
            var colors = ColorService.GetColors();

            _allColors = colors.ToList();

            // ToDictionary throws on duplicate ids, and _initialized stays false, so the next call
            // retries the whole load.
            _colorListsById = colorLists.ToDictionary(x => x.Id);

            _colorsByListId = new Dictionary<int, List<ColorDTO>>();
            var colorById = colors.ToDictionary(x => x.Id);

            foreach (var item in colorListItems)
            {
                if (!_colorsByListId.ContainsKey(item.ColorListId))
                {
                    // The list entry is created even when the color id is unknown, so such a list
                    // yields an empty result instead of falling back to all colors.
                    _colorsByListId[item.ColorListId] = new List<ColorDTO>();
                }

                if (colorById.TryGetValue(item.ColorId, out ColorDTO color))
                {
                    _colorsByListId[item.ColorListId].Add(color);
                }
            }

            _initialized = true;
        }

        public List<ColorDTO> GetColorsForList(int colorListId)
        {
            Initialize();

            // Both id 0 and an id with no items return the cached catalogue list itself, so
            // callers that modify it change later results.
            if (colorListId == 0)
            {
                return _allColors;
            }

            if (!_colorsByListId.TryGetValue(colorListId, out List<ColorDTO> colors))
            {
                return _allColors;
            }

            return colors;
        }

        public List<ColorDTO> GetSelectableColors(IEnumerable<int> colorListIds)
        {
            Initialize();

            IEnumerable<ColorDTO> result = _allColors;
            // Each list narrows the result to colors present in every list, and lists that fall
            // back to all colors filter nothing. For example, lists holding {1,2,3} and {2,3,4}
            // leave colors 2 and 3.
            foreach (var colorListId in colorListIds.Distinct())
            {
                var ids = GetColorsForList(colorListId).Select(c => c.Id).ToHashSet();
                result = result.Where(c => ids.Contains(c.Id));
            }
            return result.Where(c => !IsDiscontinued(c)).ToList();
        }

        public List<ColorDTO> GetAllColors()
        {
            Initialize();
            return _allColors;
        }

        public (bool Success, string RealColor) ValidateColor(int colorListId, string colorName)
        {
            // FOLLOW and null or empty names pass unchanged. Any other name returns the stored
            // spelling of the first normalized match.
            if (colorName == "FOLLOW" || string.IsNullOrEmpty(colorName))
            {
                return (true, colorName);
            }

            foreach (ColorDTO color in GetColorsForList(colorListId))
            {
                if (CompareColor(color.Name, colorName))
                {
                    return (true, color.Name);
                }
            }
            return (false, null);
        }

        private bool CompareColor(string realColorName, string colorName)
        {
            return GetNormalizedColor(realColorName) == GetNormalizedColor(colorName);
        }

        public string GetNormalizedColor(string colorName)
        {
            if (colorName == "FOLLOW" || string.IsNullOrEmpty(colorName))
            {
                return colorName;
            }

            // Replacement is case-sensitive. For example, "T12A" and "12P" both become "12".
            colorName = colorName.Replace("T", "");
            colorName = colorName.Replace("P", "");
            colorName = colorName.Replace("A", "");

            return colorName;
        }

        public string GetSerie(string colorName)
        {
            if (colorName == "FOLLOW" || string.IsNullOrEmpty(colorName))
            {
                return SerieStandard;
            }
            Initialize();
            var color = FindColor(colorName);
            // A name that matches no catalogue entry is treated as custom.
            return color?.Serie ?? SerieCustom;
        }

        public bool IsDiscontinued(string colorName)
        {
            Initialize();
            return IsDiscontinued(FindColor(colorName));
        }

        private static bool IsDiscontinued(ColorDTO color)
        {
            if (color == null || !color.Discontinued)
            {
                return false;
            }

            // A discontinued color with no date counts as discontinued at once. Otherwise it does
            // only once its date is at or before the current clock time.
            return !color.DiscontinuedSince.HasValue || color.DiscontinuedSince <= Utils.Core.Clock.Now;
        }

        private ColorDTO FindColor(string colorName)
        {
            // Matches on normalized names, unlike GetColor, which needs an exact match.
            return _allColors.FirstOrDefault(c => CompareColor(c.Name, colorName));
        }

        public void Reload()
        {
            _initialized = false;
            Initialize();
        }

        public string GetColorDescription(string colorName, string culture)
        {
            Initialize();
            return GetColorDescription(GetColor(colorName), culture);
        }

        private ColorDTO GetColor(string colorName)
        {
            return _allColors.FirstOrDefault(c => c.Name == colorName);
        }

        private string GetColorDescription(ColorDTO color, string culture)
        {
            return culture switch
            {
                "fr" => color?.DescriptionFR,
                "en" => color?.DescriptionEN,
                _ => color?.DescriptionEN,
            };
        }
    }
}
