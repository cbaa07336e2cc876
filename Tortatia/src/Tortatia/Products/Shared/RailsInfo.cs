/*
 * Stores and looks up rail positions for a layout built from two groups of sections: NbSec1
 * sections of width Sec1 plus NbSec2 sections of width Sec2. Initialize fills a shared static
 * table in a fixed order. GetRailsInfo scans that table and returns a copy of the first acceptable
 * match, optionally shifted by CorrectGalbetia. When nothing matches, it falls back to
 * GetRailsInfo4D, which asks Arthemise.jchRailsConfigure for positions. Initialize has to run
 * before any lookup, or every request goes to the calculator.
 */
namespace Tortatia.Products.Shared
{
    using System;
    using System.Collections.Generic;
    using Utils.Core;

    public class RailsInfo
    {
        #region Public Members

        // used to retrieve all the rails possibilities
        public static GenericCollection<RailsInfo> RailsInfos = new GenericCollection<RailsInfo>();
        /// <summary>
        /// Fixed at 21 slots. Table entries fill only the first seven, and Count says how many
        /// slots are in use. Equals and Clone still walk all 21 slots, so unused slots are compared
        /// and copied too.
        /// </summary>
        public float[] Rails { get; } = new float[21];

        /// <summary>
        /// Number of meaningful slots in Rails. CorrectGalbetia shifts only slots 1 through
        /// Count-1.
        /// </summary>
        public int Count;

        /// <summary>
        /// Set only through the last argument of AddRailsInfo. GetRailsInfo skips entries with this
        /// flag when only small parts are requested.
        /// </summary>
        public bool HasBigParts = false;

        /// <summary>
        /// NbSec1, NbSec2, Sec1 and Sec2 are the section counts and widths of the two groups, and
        /// GetLength sums count times width over both.
        /// </summary>
        public int NbSec1;

        public int NbSec2;

        public float Sec1;

        public float Sec2;

        #endregion

        #region Public Methods

        public override bool Equals(object obj)
        {
            return this.Equals(obj as RailsInfo);
        }

        /// <summary>
        /// Compares Count, both count/width pairs and all 21 rail slots with exact float equality;
        /// HasBigParts takes no part. The single &amp; evaluates every condition but gives the same
        /// result as &amp;&amp;.
        /// </summary>
        public bool Equals(RailsInfo rail)
        {
            if (rail == null)
            {
                return false;
            }

            if (this.Count == rail.Count & this.NbSec1 == rail.NbSec1 & this.Sec1 == rail.Sec1 & this.NbSec2 == rail.NbSec2 & this.Sec2 == rail.Sec2)
            {
                for (var i = 0; i <= this.Rails.Length - 1; i++)
                {
                    if (this.Rails[i] != rail.Rails[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Example: two sections of 36 plus one of 30 give 2*36 + 1*30 = 102.
        /// </summary>
        public static float GetLength(int nbsec1, float sec1, int nbsec2, float sec2)
        {
            return nbsec1 * sec1 + nbsec2 * sec2;
        }

        public float GetLength()
        {
            return GetLength(this.NbSec1, this.Sec1, this.NbSec2, this.Sec2);
        }

        /// <summary>
        /// Returns the first table entry whose section counts and widths match, else asks the
        /// calculator. Widths are passed through Fix before comparing with the stored values. The
        /// result is always a copy, so the Galbetia correction never changes the shared table.
        /// </summary>
        public static RailsInfo GetRailsInfo(int NbSec1, float Sec1, int NbSec2, float Sec2, bool shelving, bool onlySmallParts)
        {
            // Entries are scanned in the order Initialize added them, and the first acceptable
            // match wins, so a repeated key only matters when the earlier entry is skipped.
            // Example: sections (3, 36, 0, 0) exist first with HasBigParts and rails 18, 72, and
            // later without it and rails 18, 36, 36; with onlySmallParts the first is skipped and
            // the three-rail layout is returned.
            foreach (var r in RailsInfo.RailsInfos)
            {
                // Section counts must match exactly. Only the requested widths go through Fix; the
                // stored widths are compared exactly as they were added.
                if (r.NbSec1 == NbSec1 & r.NbSec2 == NbSec2 & r.Sec1 == Utils.Core.GenericService.Fix(Sec1) & r.Sec2 == Utils.Core.GenericService.Fix(Sec2))
                {
                    if (r.HasBigParts && onlySmallParts)
                    {
                        continue;
                    }

                    // The clone does not carry HasBigParts, so the returned object reports false
                    // for it even when the table entry has it set.
                    var b = r.Clone();
                    if (shelving)
                    {
                        b.CorrectGalbetia();
                    }

                    return b;
                }
            }

            // The fallback receives the widths without Fix, and shelving arrives as the IsGalbetia
            // flag instead of going through CorrectGalbetia.
            return GetRailsInfo4D(NbSec1, Sec1, NbSec2, Sec2, shelving, onlySmallParts);
        }

        /// <summary>
        /// Always returns a new layout carrying the requested counts and widths. HasBigParts stays
        /// false whatever OnlySmallParts was.
        /// </summary>
        public static RailsInfo GetRailsInfo4D(int NbSec1, float Sec1, int NbSec2, float Sec2, bool IsGalbetia, bool OnlySmallParts)
        {
            var b = new RailsInfo() {NbSec1 = NbSec1, Sec1 = Sec1, NbSec2 = NbSec2, Sec2 = Sec2};
            var errorMessage = "";
            var Rails = new List<float>();
            var Comment = "";
            var PreferedRailsForTwoMoves = new List<int>();
            try
            {
                // The length and both widths are cast to int, which drops fractions: two sections
                // of 39 pass a length of 78, but a width of 23.375 would pass as 23.
                Arthemise.jchRailsConfigure((int) b.GetLength(), NbSec1, (int) Sec1, NbSec2, (int) Sec2, 72, ref Comment, Rails, ref errorMessage, PreferedRailsForTwoMoves, IsGalbetia, OnlySmallParts);
            }
            catch (Exception e)
            {
                // On an exception only the message is printed, and the method goes on with
                // whatever the list holds.
                Console.WriteLine(e.Message);
            }

            // The last entry the calculator returns is neither counted nor copied. An empty list
            // gives Count -1 and copies nothing.
            b.Count = Rails.Count - 1;
            for (var i = 0; i < Rails.Count - 1; i++)
            {
                b.Rails[i] = Rails[i];
            }

            return b;
        }

        /// <summary>
        /// Initializes the collection of rails info
        /// </summary>
        public static void Initialize()
        {
            // BIG NOTE: if you have to modify this, NEVER, NEVER, NEVER (do you get the idea) define
            // the same rails info. ALWAYS put your mention at the end of all the definitions.

            AddRailsInfo(1, 36, 0, 0, 2, 8, 20, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 42, 0, 0, 2, 8, 26, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 48, 0, 0, 2, 8, 32, 0, 0, 0, 0, 0);
            // Arguments are NbSec1, Sec1, NbSec2, Sec2, Count, then up to seven positions, with 0
            // in unused slots. Here one 36 section plus one 30 section (length 66) uses two rails,
            // at 8 and 50. Each call appends, so running Initialize twice adds every entry again;
            // lookups still return the first copy.
            AddRailsInfo(1, 36, 1, 30, 2, 8, 50, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 36, 0, 0, 2, 8, 56, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 42, 1, 30, 2, 8, 56, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 42, 1, 36, 2, 18, 42, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 48, 1, 30, 2, 18, 42, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 48, 1, 36, 2, 18, 48, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 42, 0, 0, 2, 18, 48, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 48, 1, 42, 2, 18, 54, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 48, 0, 0, 2, 18, 60, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 36, 1, 30, 2, 18, 66, 0, 0, 0, 0, 0);
            // The trailing true sets HasBigParts, so small-parts requests pass over this two-rail
            // layout.
            AddRailsInfo(3, 36, 0, 0, 2, 18, 72, 0, 0, 0, 0, 0, true);
            AddRailsInfo(2, 36, 1, 42, 2, 18, 78, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 42, 1, 30, 2, 18, 78, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 36, 1, 48, 3, 18, 36, 48, 0, 0, 0, 0);
            AddRailsInfo(2, 42, 1, 36, 3, 18, 45, 39, 0, 0, 0, 0);
            AddRailsInfo(3, 42, 0, 0, 3, 18, 45, 45, 0, 0, 0, 0);
            AddRailsInfo(2, 48, 1, 30, 3, 18, 54, 36, 0, 0, 0, 0);
            AddRailsInfo(2, 42, 1, 48, 3, 18, 45, 51, 0, 0, 0, 0);
            AddRailsInfo(2, 48, 1, 36, 3, 18, 54, 42, 0, 0, 0, 0);
            AddRailsInfo(3, 36, 1, 30, 3, 18, 54, 48, 0, 0, 0, 0);
            AddRailsInfo(2, 48, 1, 42, 3, 18, 54, 48, 0, 0, 0, 0);
            AddRailsInfo(4, 36, 0, 0, 3, 18, 54, 54, 0, 0, 0, 0);
            AddRailsInfo(3, 48, 0, 0, 3, 18, 54, 54, 0, 0, 0, 0);
            AddRailsInfo(3, 36, 1, 42, 3, 18, 54, 60, 0, 0, 0, 0);
            AddRailsInfo(3, 36, 1, 48, 3, 18, 54, 66, 0, 0, 0, 0);
            AddRailsInfo(3, 42, 1, 30, 3, 18, 66, 54, 0, 0, 0, 0);
            AddRailsInfo(3, 42, 1, 36, 3, 18, 66, 60, 0, 0, 0, 0);
            AddRailsInfo(4, 42, 0, 0, 3, 18, 66, 66, 0, 0, 0, 0);
            AddRailsInfo(4, 36, 1, 30, 3, 18, 72, 66, 0, 0, 0, 0);
            AddRailsInfo(3, 42, 1, 48, 3, 18, 66, 72, 0, 0, 0, 0);
            AddRailsInfo(3, 48, 1, 30, 3, 18, 78, 60, 0, 0, 0, 0);
            AddRailsInfo(5, 36, 0, 0, 3, 18, 72, 72, 0, 0, 0, 0);
            AddRailsInfo(3, 48, 1, 36, 3, 18, 78, 66, 0, 0, 0, 0);
            AddRailsInfo(4, 36, 1, 42, 3, 18, 72, 78, 0, 0, 0, 0);
            AddRailsInfo(4, 36, 1, 48, 4, 18, 54, 54, 48, 0, 0, 0);
            AddRailsInfo(4, 48, 0, 0, 3, 18, 78, 78, 0, 0, 0, 0);
            AddRailsInfo(4, 42, 1, 30, 4, 18, 66, 42, 54, 0, 0, 0);
            AddRailsInfo(4, 42, 1, 36, 4, 18, 66, 42, 60, 0, 0, 0);
            AddRailsInfo(5, 36, 1, 30, 4, 18, 54, 54, 66, 0, 0, 0);
            AddRailsInfo(5, 42, 0, 0, 4, 18, 66, 42, 66, 0, 0, 0);
            AddRailsInfo(6, 36, 0, 0, 4, 18, 54, 72, 54, 0, 0, 0);
            AddRailsInfo(4, 42, 1, 48, 4, 18, 66, 42, 72, 0, 0, 0);
            AddRailsInfo(5, 36, 1, 42, 4, 18, 54, 72, 60, 0, 0, 0);
            AddRailsInfo(4, 48, 1, 30, 4, 18, 54, 72, 60, 0, 0, 0);
            AddRailsInfo(4, 48, 1, 36, 4, 18, 54, 72, 66, 0, 0, 0);
            AddRailsInfo(5, 36, 1, 48, 4, 18, 54, 72, 66, 0, 0, 0);
            AddRailsInfo(4, 48, 1, 42, 4, 18, 54, 72, 72, 0, 0, 0);
            AddRailsInfo(5, 42, 1, 30, 4, 18, 66, 63, 75, 0, 0, 0);
            AddRailsInfo(5, 48, 0, 0, 4, 18, 78, 48, 78, 0, 0, 0);
            AddRailsInfo(5, 42, 1, 36, 5, 18, 66, 42, 42, 60, 0, 0);
            AddRailsInfo(6, 36, 1, 30, 4, 18, 72, 72, 66, 0, 0, 0);
            AddRailsInfo(7, 36, 0, 0, 4, 18, 72, 72, 72, 0, 0, 0);
            AddRailsInfo(6, 42, 0, 0, 5, 18, 66, 42, 42, 66, 0, 0);
            AddRailsInfo(6, 36, 1, 42, 4, 18, 72, 72, 78, 0, 0, 0);
            AddRailsInfo(5, 42, 1, 48, 5, 18, 66, 42, 42, 72, 0, 0);
            AddRailsInfo(6, 36, 1, 48, 5, 18, 54, 54, 54, 66, 0, 0);
            AddRailsInfo(5, 48, 1, 30, 5, 18, 78, 48, 48, 60, 0, 0);
            AddRailsInfo(5, 48, 1, 36, 5, 18, 78, 48, 48, 66, 0, 0);
            AddRailsInfo(7, 36, 1, 30, 5, 18, 54, 54, 72, 66, 0, 0);
            AddRailsInfo(6, 42, 1, 30, 5, 18, 66, 63, 63, 54, 0, 0);
            AddRailsInfo(6, 42, 1, 36, 5, 18, 66, 63, 63, 60, 0, 0);
            AddRailsInfo(8, 36, 0, 0, 5, 18, 72, 54, 54, 72, 0, 0);
            AddRailsInfo(6, 48, 0, 0, 5, 18, 78, 48, 48, 78, 0, 0);
            AddRailsInfo(7, 36, 1, 42, 5, 18, 54, 72, 72, 60, 0, 0);
            AddRailsInfo(7, 42, 0, 0, 5, 18, 66, 63, 63, 66, 0, 0);
            AddRailsInfo(7, 36, 1, 48, 5, 18, 54, 72, 72, 66, 0, 0);
            AddRailsInfo(6, 42, 1, 48, 5, 18, 66, 63, 63, 72, 0, 0);
            AddRailsInfo(5, 42, 2, 48, 5, 18, 66, 63, 63, 78, 0, 0);
            AddRailsInfo(5, 48, 2, 36, 5, 18, 78, 72, 72, 54, 0, 0);
            AddRailsInfo(6, 42, 2, 30, 6, 18, 66, 42, 63, 63, 42, 0);
            AddRailsInfo(7, 36, 2, 30, 5, 18, 54, 72, 72, 78, 0, 0);
            AddRailsInfo(8, 36, 1, 30, 5, 18, 72, 72, 72, 66, 0, 0);
            AddRailsInfo(6, 48, 1, 30, 5, 18, 78, 72, 72, 60, 0, 0);
            AddRailsInfo(6, 48, 1, 36, 5, 18, 78, 72, 72, 66, 0, 0);
            AddRailsInfo(9, 36, 0, 0, 5, 18, 72, 72, 72, 72, 0, 0);
            AddRailsInfo(7, 42, 1, 30, 6, 18, 66, 42, 63, 63, 54, 0);
            AddRailsInfo(7, 42, 1, 36, 6, 18, 66, 42, 63, 63, 60, 0);
            AddRailsInfo(8, 36, 1, 42, 5, 18, 72, 72, 72, 78, 0, 0);
            AddRailsInfo(6, 48, 1, 42, 5, 18, 78, 72, 72, 72, 0, 0);
            AddRailsInfo(8, 36, 1, 48, 6, 18, 54, 72, 54, 54, 66, 0);
            AddRailsInfo(8, 42, 0, 0, 6, 18, 66, 42, 63, 63, 66, 0);
            AddRailsInfo(7, 48, 0, 0, 5, 18, 78, 72, 72, 78, 0, 0);
            AddRailsInfo(7, 42, 1, 48, 6, 18, 66, 42, 63, 63, 72, 0);
            AddRailsInfo(6, 48, 2, 30, 6, 18, 54, 72, 48, 72, 66, 0);
            AddRailsInfo(8, 36, 2, 30, 6, 18, 72, 54, 54, 54, 78, 0);
            AddRailsInfo(9, 36, 1, 30, 6, 18, 54, 72, 72, 54, 66, 0);
            AddRailsInfo(10, 36, 0, 0, 6, 18, 54, 72, 72, 72, 54, 0);
            AddRailsInfo(9, 36, 1, 42, 6, 18, 54, 72, 72, 54, 78, 0);
            AddRailsInfo(8, 42, 1, 30, 6, 18, 66, 63, 63, 63, 75, 0);
            AddRailsInfo(7, 48, 1, 30, 6, 18, 78, 48, 72, 72, 60, 0);
            AddRailsInfo(8, 42, 1, 36, 7, 18, 66, 42, 63, 63, 42, 60);
            AddRailsInfo(9, 36, 1, 24, 6, 18, 54, 72, 72, 72, 42, 0);
            AddRailsInfo(9, 36, 1, 48, 6, 18, 54, 72, 72, 72, 66, 0);
            AddRailsInfo(9, 42, 0, 0, 7, 18, 66, 42, 63, 63, 42, 66);
            AddRailsInfo(8, 42, 1, 48, 7, 18, 66, 42, 63, 63, 42, 72);
            AddRailsInfo(8, 48, 0, 0, 6, 18, 78, 48, 72, 72, 78, 0);
            AddRailsInfo(10, 36, 1, 30, 6, 18, 72, 72, 72, 72, 66, 0);
            AddRailsInfo(2, 30, 0, 0, 2, 8, 44, 0, 0, 0, 0, 0);
            AddRailsInfo(3, 48, 1, 4, 3, 18, 78, 72, 0, 0, 0, 0);
            AddRailsInfo(9, 48, 0, 0, 7, 18, 54, 72, 72, 72, 72, 54);
            AddRailsInfo(12, 36, 0, 0, 7, 18, 54, 72, 72, 72, 72, 54);
            AddRailsInfo(10, 42, 0, 0, 7, 18, 66, 63, 63, 63, 63, 66);

            // From here the positions carry fractions. Lookups compare only counts and widths, so
            // the stored widths of 39 and 30 are what requests must match after Fix.
            AddRailsInfo(1, 39, 0, 0, 2, 8, 23.375f, 0, 0, 0, 0, 0);
            AddRailsInfo(1, 39, 1, 30, 2, 8, 53.375f, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 39, 0, 0, 2, 8, 62.75f, 0, 0, 0, 0, 0);
            AddRailsInfo(2, 39, 1, 30, 2, 19.6875f, 69.375f, 0, 0, 0, 0, 0);
            AddRailsInfo(3, 39, 0, 0, 2, 19.6875f, 78.75f, 0, 0, 0, 0, 0);
            AddRailsInfo(3, 39, 1, 30, 3, 19.6875f, 59.0625f, 49.6875f, 0, 0, 0, 0);
            AddRailsInfo(4, 39, 0, 0, 3, 19.6875f, 59.0625f, 59.0625f, 0, 0, 0, 0);
            AddRailsInfo(4, 39, 1, 30, 3, 19.6875f, 78.75f, 69.375f, 0, 0, 0, 0);
            AddRailsInfo(5, 39, 0, 0, 3, 19.6875f, 78.75f, 78.75f, 0, 0, 0, 0);
            AddRailsInfo(5, 39, 1, 30, 4, 19.6875f, 59.0625f, 78.75f, 49.6875f, 0, 0, 0);
            AddRailsInfo(6, 39, 0, 0, 4, 19.6875f, 59.0625f, 78.75f, 59.0625f, 0, 0, 0);
            AddRailsInfo(6, 39, 1, 30, 4, 19.6875f, 78.75f, 78.75f, 69.375f, 0, 0, 0);
            AddRailsInfo(7, 39, 0, 0, 4, 19.6875f, 78.75f, 78.75f, 78.75f, 0, 0, 0);
            AddRailsInfo(7, 39, 1, 30, 5, 19.6875f, 59.0625f, 78.75f, 78.75f, 49.6875f, 0, 0);
            AddRailsInfo(8, 39, 0, 0, 5, 19.6875f, 59.0625f, 78.75f, 78.75f, 59.0625f, 0, 0);
            AddRailsInfo(8, 39, 1, 30, 5, 19.6875f, 78.75f, 78.75f, 78.75f, 69.375f, 0, 0);
            AddRailsInfo(9, 39, 0, 0, 5, 19.6875f, 78.75f, 78.75f, 78.75f, 78.75f, 0, 0);
            AddRailsInfo(9, 39, 1, 30, 6, 19.6875f, 59.0625f, 78.75f, 78.75f, 78.75f, 49.6875f, 0);
            AddRailsInfo(3, 30, 1, 36, 3, 18, 41.9375f, 47.9375f, 0, 0, 0, 0);
            // An explicit false has the same effect as leaving the flag out. This entry repeats
            // the sections of the HasBigParts entry above and is reached only when that one is
            // skipped.
            AddRailsInfo(3, 36, 0, 0, 3, 18f, 36, 36, 0, 0, 0, 0, false);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Appends to the shared table, so the order of these calls is the order GetRailsInfo
        /// searches.
        /// </summary>
        private static void AddRailsInfo(int NbSec1, float Sec1, int NbSec2, float Sec2, int Count, float RailPos1, float RailPos2, float RailPos3, float RailPos4, float RailPos5, float RailPos6, float RailPos7, bool HasBigParts)
        {
            RailsInfos.Add(CreateRailsInfo(NbSec1, Sec1, NbSec2, Sec2, Count, RailPos1, RailPos2, RailPos3, RailPos4, RailPos5, RailPos6, RailPos7, HasBigParts));
        }

        /// <summary>
        /// Same as the overload above with HasBigParts false.
        /// </summary>
        private static void AddRailsInfo(int NbSec1, float Sec1, int NbSec2, float Sec2, int Count, float RailPos1, float RailPos2, float RailPos3, float RailPos4, float RailPos5, float RailPos6, float RailPos7)
        {
            AddRailsInfo(NbSec1, Sec1, NbSec2, Sec2, Count, RailPos1, RailPos2, RailPos3, RailPos4, RailPos5, RailPos6, RailPos7, false);
        }

        private RailsInfo Clone()
        {
            var r = new RailsInfo();
            r.Count = this.Count;
            r.NbSec1 = this.NbSec1;
            r.Sec1 = this.Sec1;
            r.NbSec2 = this.NbSec2;
            r.Sec2 = this.Sec2;
            // All 21 slots are copied whatever Count is, so the copy compares equal to its source
            // under Equals.
            for (var i = 0; i <= this.Rails.Length - 1; i++)
            {
                r.Rails[i] = this.Rails[i];
            }

            return r;
        }

        /// <summary>
        /// Adjusts positions for Galbetia. The first rail moves by 0.0625 only when it sits beyond
        /// 8, so 18 becomes 18.0625 while 8 stays 8. Every later used rail moves by 0.25.
        /// </summary>
        private void CorrectGalbetia()
        {
            if (this.Rails[0] > 8f)
            {
                this.Rails[0] += 0.0625f;
            }

            // Starts at slot 1 and stops before Count, so unused slots stay 0. Example: Count 3
            // with rails 18, 54, 42 becomes 18.0625, 54.25, 42.25.
            for (var i = 1; i <= this.Count - 1; i++)
            {
                this.Rails[i] += 0.25f;
            }
        }

        /// <summary>
        /// Only seven positions can be passed, so table entries never use more than the first seven
        /// of the 21 slots. Count is stored as given, without any check against the positions.
        /// </summary>
        private static RailsInfo CreateRailsInfo(int NbSec1, float Sec1, int NbSec2, float Sec2, int Count, float RailPos1, float RailPos2, float RailPos3, float RailPos4, float RailPos5, float RailPos6, float RailPos7, bool HasBigParts)
        {
            var r = new RailsInfo() {NbSec1 = NbSec1, Sec1 = Sec1, NbSec2 = NbSec2, Sec2 = Sec2, Count = Count, HasBigParts = HasBigParts};
            r.Rails[0] = RailPos1;
            r.Rails[1] = RailPos2;
            r.Rails[2] = RailPos3;
            r.Rails[3] = RailPos4;
            r.Rails[4] = RailPos5;
            r.Rails[5] = RailPos6;
            r.Rails[6] = RailPos7;
            return r;
        }

        #endregion
    }
}
