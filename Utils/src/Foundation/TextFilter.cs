/*
 * Searches strings with the invariant culture, ignoring case and diacritics. GetTerms splits a
 * query on whitespace, MatchesAll tests whether every term occurs in some value, and GetMatches
 * returns the merged spans of all occurrences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Foundation
{
    public static class TextFilter
    {
        private const CompareOptions Options = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

        /// <summary>
        /// Null input gives an empty array. A null separator array splits on whitespace, and empty
        /// pieces are dropped.
        /// </summary>
        public static string[] GetTerms(string text) => (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

        public static bool Contains(string value, string term) => IndexOf(value, term, 0) >= 0;

        /// <summary>
        /// Each term only needs to occur in one non-empty value, and an empty term array always
        /// matches.
        /// </summary>
        public static bool MatchesAll(IEnumerable<string> values, string[] terms)
        {
            var nonEmptyValues = values.Where(x => !string.IsNullOrEmpty(x)).ToList();
            return terms.All(term => nonEmptyValues.Any(value => Contains(value, term)));
        }

        public static List<(int Index, int Length)> GetMatches(string value, string[] terms)
        {
            List<(int, int)> detectedRanges = new List<(int, int)>();
            if (string.IsNullOrEmpty(value))
            {
                return new List<(int, int)>();
            }

            foreach (var term in terms)
            {
                var index = IndexOf(value, term, 0);
                while (index >= 0)
                {
                    // The span end is the start plus the term's length, capped at the string end.
                    // The search resumes there, so occurrences of one term never overlap.
                    var end = Math.Min(value.Length, index + term.Length);
                    detectedRanges.Add((index, end));
                    index = end < value.Length ? IndexOf(value, term, end) : -1;
                }
            }

            // merge overlapping detected ranges
            var r = new List<(int Index, int Length)>();
            // Collected pairs are (start, end), while r holds (Index, Length). A span merges when
            // it starts at or before the previous end, so "abcdef" with "bc" and "cd" turns (1,3)
            // and (2,4) into Index 1, Length 3.
            foreach (var pair in detectedRanges.OrderBy(x => x.Item1))
            {
                var i = r.Count - 1;
                if (i >= 0 && pair.Item1 <= r[i].Item1 + r[i].Item2)
                {
                    var x = Math.Max(r[i].Item1 + r[i].Item2, pair.Item2);
                    r[i] = (r[i].Item1, x - r[i].Item1);
                }
                else
                    r.Add((pair.Item1, pair.Item2 - pair.Item1));
            }

            return r;
        }

        private static int IndexOf(string value, string term, int startIndex) => CultureInfo.InvariantCulture.CompareInfo.IndexOf(value, term, startIndex, Options);
    }
}
