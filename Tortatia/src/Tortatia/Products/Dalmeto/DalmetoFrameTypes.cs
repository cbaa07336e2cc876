/*
 * Defines a fixed set of frame styles as shared instances and fills one length-to-capacity table
 * per style when the class is first used. The static field initializers create all fifteen
 * DalmetoFrameType objects before the static constructor runs. The constructor then uses those
 * same objects as keys into Capacities. Each table holds eleven (Length, Capacity) pairs, with
 * lengths rising from 36 to 96 in steps of 6 and capacities falling as length grows. Callers read
 * the tables through Capacities using the static instances, and nothing here searches or
 * interpolates between rows.
 */
using System;
using System.Collections.Generic;

namespace Tortatia.Products.Dalmeto
{
    /// <summary>
    /// Only static members are declared, and first access to any of them triggers the static
    /// constructor, so the tables are filled before a caller can read Capacities or a frame
    /// instance.
    /// </summary>
    public class DalmetoFrameTypes
    {
        /// <summary>
        /// Maps each frame style to its load table, keyed by the static instances below, so a
        /// lookup must pass one of those exact objects unless DalmetoFrameType defines its own
        /// equality. The field is public and not readonly, so any caller can replace or edit the
        /// tables after the static constructor fills them.
        /// </summary>
        public static Dictionary<DalmetoFrameType,List<(double Length, double Capacity)>> Capacities = new Dictionary<DalmetoFrameType, List<(double Length, double Capacity)>>();
        /// <summary>
        /// Each name gives depth, then width, then gauge, so this one has Depth 3.25 and Width
        /// 2.69. The readonly modifier fixes only the reference, and whether the properties set by
        /// the object initializer can change later depends on DalmetoFrameType.
        /// </summary>
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_2_69_14GA = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width= 2.69, Depth = 3.25, Gauge = 14, KnockDown = false };
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_3_25_14GA = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width= 3.25, Depth = 3.25, Gauge = 14, KnockDown = false };
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_3_25_13GA = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width = 3.25, Depth = 3.25, Gauge = 13, KnockDown = false };
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_3_25_12GA = new DalmetoFrameType { Type =DalmetoFrameType.TypeEnum.Bolted, Width = 3.25, Depth = 3.25, Gauge = 12, KnockDown = false };

        /// <summary>
        /// These have the same four sizes and gauges as the group above, with KnockDown true. They
        /// are separate objects, so they get their own entries in Capacities even though their
        /// tables hold the same numbers.
        /// </summary>
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_2_69_14GA_Knock_Down = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width = 2.69, Depth = 3.25, Gauge = 14, KnockDown = true };
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_3_25_14GA_Knock_Down = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width = 3.25, Depth = 3.25, Gauge = 14, KnockDown = true };
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_3_25_13GA_Knock_Down = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width = 3.25, Depth = 3.25, Gauge = 13, KnockDown = true };
        public static readonly DalmetoFrameType Bolted_Frame_3_25_X_3_25_12GA_Knock_Down = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Bolted, Width = 3.25, Depth = 3.25, Gauge = 12, KnockDown = true };

        /// <summary>
        /// Welded styles of depth 3.25 follow the same depth-first naming, so 3_25_X_2 maps to
        /// Depth 3.25 and Width 2.
        /// </summary>
        public static readonly DalmetoFrameType Welded_Frame_3_25_X_2_14GA = new DalmetoFrameType { Type =DalmetoFrameType.TypeEnum.Welded, Width = 2, Depth = 3.25, Gauge = 14, KnockDown = false };
        public static readonly DalmetoFrameType Welded_Frame_3_25_X_2_13GA = new DalmetoFrameType { Type =DalmetoFrameType.TypeEnum.Welded, Width = 2, Depth = 3.25, Gauge = 13, KnockDown = false };
        public static readonly DalmetoFrameType Welded_Frame_3_25_X_3_25_14GA = new DalmetoFrameType { Type =DalmetoFrameType.TypeEnum.Welded, Width = 3.25, Depth = 3.25, Gauge = 14, KnockDown = false };
        public static readonly DalmetoFrameType Welded_Frame_3_25_X_3_25_13GA = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Welded, Width = 3.25, Depth = 3.25, Gauge = 13, KnockDown = false };

        /// <summary>
        /// Welded_Frame_4_X_3 keeps the depth-first naming, with Depth 4 and Width 3, in gauges 13
        /// and 12.
        /// </summary>
        public static readonly DalmetoFrameType Welded_Frame_4_X_3_13GA = new DalmetoFrameType { Type =DalmetoFrameType.TypeEnum.Welded, Width = 3, Depth = 4, Gauge = 13, KnockDown = false };
        public static readonly DalmetoFrameType Welded_Frame_4_X_3_12GA = new DalmetoFrameType { Type =DalmetoFrameType.TypeEnum.Welded, Width = 3, Depth = 4, Gauge = 12, KnockDown = false };

        /// <summary>
        /// This is the only style with depth 3 and width 1.625, and it has the lowest positive
        /// capacity of all tables at every length, from 16400 at 36 down to 5400 at 96.
        /// </summary>
        public static readonly DalmetoFrameType Welded_Frame_3_X_1_625_14GA = new DalmetoFrameType { Type = DalmetoFrameType.TypeEnum.Welded, Width = 1.625, Depth = 3, Gauge = 14, KnockDown = false};
        /// <summary>
        /// Runs once, after every static field initializer above, so each frame instance is already
        /// non-null when used as a key. Indexer assignment is used, so setting the same key twice
        /// would overwrite silently rather than throw as Add would.
        /// </summary>
        static DalmetoFrameTypes()
        {
            // Lists are created with capacity 11, matching the eleven rows each one holds. In this
            // table the rows at 78 through 96 carry -1 instead of a positive capacity, so a reader
            // that takes Capacity as a number without checking gets -1 for those lengths.
            Capacities[Bolted_Frame_3_25_X_2_69_14GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 24000),
                (42, 21700),
                (48, 19200),
                (54, 17700),
                (60, 16100),
                (66, 14600),
                (72, 12800),
                (78, -1),
                (84, -1),
                (90, -1),
                (96, -1),
            };
            // In the square 3.25 by 3.25 bolted tables, capacity rises as the gauge number falls.
            // For example, at length 60 it is 20200 for 14GA, 24100 for 13GA and 27600 for 12GA.
            Capacities[Bolted_Frame_3_25_X_3_25_14GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 30400),
                (42, 27200),
                (48, 23800),
                (54, 22100),
                (60, 20200),
                (66, 18300),
                (72, 16500),
                (78, 14300),
                (84, 12800),
                (90, 11400),
                (96, 10200),
            };
            Capacities[Bolted_Frame_3_25_X_3_25_13GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 36400),
                (42, 32500),
                (48, 28400),
                (54, 26300),
                (60, 24100),
                (66, 21900),
                (72, 19500),
                (78, 17000),
                (84, 15200),
                (90, 13600),
                (96, 12300)
            };
            Capacities[Bolted_Frame_3_25_X_3_25_12GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 41500),
                (42, 37000),
                (48, 32400),
                (54, 30100),
                (60, 27600),
                (66, 25100),
                (72, 22400),
                (78, 19500),
                (84, 17400),
                (90, 15700),
                (96, 14100)
            };

            // The knock-down tables repeat the values of the matching non-knock-down tables row
            // for row, including the -1 rows. They are new List objects, so editing one does not
            // change the other.
            Capacities[Bolted_Frame_3_25_X_2_69_14GA_Knock_Down] = new List<(double Length, double Capacity)>(11)
            {
                (36, 24000),
                (42, 21700),
                (48, 19200),
                (54, 17700),
                (60, 16100),
                (66, 14600),
                (72, 12800),
                (78, -1),
                (84, -1),
                (90, -1),
                (96, -1),
            };
            Capacities[Bolted_Frame_3_25_X_3_25_14GA_Knock_Down] = new List<(double Length, double Capacity)>(11)
            {
                (36, 30400),
                (42, 27200),
                (48, 23800),
                (54, 22100),
                (60, 20200),
                (66, 18300),
                (72, 16500),
                (78, 14300),
                (84, 12800),
                (90, 11400),
                (96, 10200),
            };
            Capacities[Bolted_Frame_3_25_X_3_25_13GA_Knock_Down] = new List<(double Length, double Capacity)>(11)
            {
                (36, 36400),
                (42, 32500),
                (48, 28400),
                (54, 26300),
                (60, 24100),
                (66, 21900),
                (72, 19500),
                (78, 17000),
                (84, 15200),
                (90, 13600),
                (96, 12300)
            };
            Capacities[Bolted_Frame_3_25_X_3_25_12GA_Knock_Down] = new List<(double Length, double Capacity)>(11)
            {
                (36, 41500),
                (42, 37000),
                (48, 32400),
                (54, 30100),
                (60, 27600),
                (66, 25100),
                (72, 22400),
                (78, 19500),
                (84, 17400),
                (90, 15700),
                (96, 14100)
            };


            // Like the bolted 2.69-width 14GA table, this narrow welded 14GA table has -1 from
            // length 78 onward. Its 13GA counterpart below has positive values at every length.
            Capacities[Welded_Frame_3_25_X_2_14GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 21000),
                (42, 18900),
                (48, 17800),
                (54, 16600),
                (60, 15400),
                (66, 14100),
                (72, 12500),
                (78, -1),
                (84, -1),
                (90, -1),
                (96, -1)
            };
            Capacities[Welded_Frame_3_25_X_2_13GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 25100),
                (42, 22700),
                (48, 21400),
                (54, 20000),
                (60, 18500),
                (66, 16900),
                (72, 15300),
                (78, 13300),
                (84, 11800),
                (90, 10500),
                (96, 9400),
            };
            // The welded 3.25 square 14GA table matches the bolted 14GA table at lengths 36 and 42
            // (30400 and 27200). From 48 on it is higher, for example 25400 against 23800.
            Capacities[Welded_Frame_3_25_X_3_25_14GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 30400),
                (42, 27200),
                (48, 25400),
                (54, 23500),
                (60, 21500),
                (66, 19500),
                (72, 17500),
                (78, 15200),
                (84, 13400),
                (90, 12000),
                (96, 10600)
            };
            Capacities[Welded_Frame_3_25_X_3_25_13GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 36400),
                (42, 32500),
                (48, 30400),
                (54, 28100),
                (60, 25800),
                (66, 23400),
                (72, 21000),
                (78, 18400),
                (84, 16300),
                (90, 14400),
                (96, 12800)
            };

            // The depth 4 welded tables fall more slowly with length. The 13GA table goes from
            // 40600 at 36 to 21500 at 96, about 53 percent of its first value, while the 3.25
            // square welded 13GA table ends at 12800 of 36400, about 35 percent.
            Capacities[Welded_Frame_4_X_3_13GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 40600),
                (42, 37900),
                (48, 36500),
                (54, 35000),
                (60, 33300),
                (66, 31500),
                (72, 29600),
                (78, 27300),
                (84, 25400),
                (90, 23400),
                (96, 21500)
            };
            // This 12GA version of the depth 4 welded frame holds the highest capacities in the
            // class, 47300 at 36 and 25000 at 96.
            Capacities[Welded_Frame_4_X_3_12GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 47300),
                (42, 44200),
                (48, 42600),
                (54, 40800),
                (60, 38800),
                (66, 36700),
                (72, 34500),
                (78, 31800),
                (84, 29600),
                (90, 27300),
                (96, 25000)
            };


            // Every row is positive, so unlike the other 14GA frames narrower than 3.25, this
            // table has usable values past length 72.
            Capacities[Welded_Frame_3_X_1_625_14GA] = new List<(double Length, double Capacity)>(11)
            {
                (36, 16400),
                (42, 14500),
                (48, 13400),
                (54, 12300),
                (60, 11100),
                (66, 9900),
                (72, 8800),
                (78, 7700),
                (84, 6800),
                (90, 6000),
                (96, 5400)
            };
        }
    }
}
