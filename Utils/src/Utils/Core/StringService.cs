/*
 * Text helpers: a similarity score between two strings, DBNull-aware conversion, word wrapping at
 * spaces, and splitting on line feeds to count lines or to find the longest line.
 */
using System;
using System.Text;

namespace Utils.Core
{
    public class StringService
    {
        /// <summary>
        /// Each direction is scored and the larger score is kept, so the result is the same
        /// whichever string comes first.
        /// </summary>
        public static int Compare(string a, string b)
        {
            return Math.Max(ComparePoint(a, b), ComparePoint(b, a));
        }

        /// <summary>
        /// Greedy in-order match: for each character of a, the first occurrence in what remains of
        /// b is found, and b is consumed up to and including it. For example, a = "abc" and b =
        /// "acb": 'a' matches and leaves "cb", 'b' matches and leaves "", and 'c' finds nothing, so
        /// the result is 2. A null argument throws.
        /// </summary>
        private static int ComparePoint(string a, string b)
        {
            var ll_a = new System.Collections.Generic.List<char>();
            var ll_b = new System.Collections.Generic.List<char>();
            int ln_cpt = 0;

            ll_a.AddRange(a.ToCharArray());
            ll_b.AddRange(b.ToCharArray());

            foreach (char lo_char in ll_a)
            {
                if (ll_b.Contains(lo_char))
                {
                    ll_b.RemoveRange(0, ll_b.IndexOf(lo_char) + 1);
                    ln_cpt += 1;
                }
            }

            return ln_cpt;
        }

        /// <summary>
        /// Any value other than DBNull or a string makes the cast throw.
        /// </summary>
        public static string ConvertToString(object value) => value == DBNull.Value ? "" : (string)value;

        /// <summary>
        /// Wraps text by replacing the last space seen with "\r\n" once the current line grows past
        /// maxlength. A word without a space before it is never split. Tracing "aaa bbb ccc" with
        /// maxlength 5 gives "aaa\r\nbbb\r\nccc".
        /// </summary>
        public static string CreateMultiLine(string text, int maxlength)
        {
            var builder = new StringBuilder();
            var list = new System.Collections.Generic.List<string>();
            int newStart = -1;
            if (!string.IsNullOrEmpty(text))
            {
                var count = 0;
                var length = 0;
                foreach (char chr in text.ToCharArray())
                {
                    list.Add(chr.ToString());
                    switch (chr)
                    {
                        case '\n':
                        case '\r':
                            // Existing line breaks start a new line count and forget the pending
                            // space.
                            length = 0;
                            newStart = -1;
                            break;

                        default:
                            if (chr == ' ')
                            {
                                newStart = count;
                                length++;
                            }
                            else
                            {
                                length++;
                            }
                            break;
                    }

                    if (length > maxlength && newStart >= 0)
                    {
                        list[newStart] = "\r\n";
                        // The new line length counts the characters from after the replaced space
                        // through the current one. For example, a space at 3 and the current
                        // character at 5 give 2.
                        length = count - newStart;
                        newStart = -1;
                    }
                    count++;
                }

                foreach (string chr in list)
                {
                    builder.Append(chr);
                }
            }

            return builder.ToString();
        }
        public static int GetLineCount(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Null or empty text counts as one line. Text with "\r\n" endings is counted
                // correctly because the split is on '\n' alone.
                return text.Split('\n').Length;
            }
            return 1;
        }

        /// <summary>
        /// A null argument throws.
        /// </summary>
        public static string[] GetSubStrings(string text) => text.Split('\n');

        /// <summary>
        /// On a tie, the first of the longest lines is kept. A trailing '\r' left by the split
        /// counts toward a line's length, and null text gives "".
        /// </summary>
        public static string GetWidestSubString(string text)
        {
            string result = "";
            var subStrings = text?.Split('\n');
            if (subStrings != null)
            {
                foreach (string item in subStrings)
                {
                    if (item.Length > result.Length)
                    {
                        result = item;
                    }
                }
            }
            return result;
        }
    }
}
