/*
 * Holds fixed load-capacity tables for the fifteen beam cross-sections declared here, keyed by
 * BeamSize; the BeamSize methods read them for their capacity lookups and descriptions. The static
 * field initializers run first, in textual order, and create the dictionary and every size value.
 * Only then does the static constructor fill one table per size, so every key exists before it is
 * used. Each table has fifteen (length, capacity) pairs, with lengths from 60 to 144 in steps of
 * 6, and the descriptions show the capacities as lbs.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Dalmeto;

public static class BeamSizes {
    /// <summary>
    /// Public and mutable, so entries added or replaced elsewhere change what every BeamSize lookup
    /// returns; a size with no entry makes those lookups throw.
    /// </summary>
    public static Dictionary<BeamSize, List<(double length, double capacity)>> Capacities = new();

    /// <summary>
    /// Lookups rely on value equality of both fields, so this field and any new BeamSize with Width
    /// 1.5 and Height 2.0 find the same table.
    /// </summary>
    public static readonly BeamSize BeamSize_1_5__X_2_H = new() {
        Width = 1.5,
        Height = 2.0
    };

    public static readonly BeamSize BeamSize_1_5__X_2_5_H = new() {
        Width = 1.5,
        Height = 2.5
    };

    public static readonly BeamSize BeamSize_1_5__X_3_H = new() {
        Width = 1.5,
        Height = 3.0
    };

    public static readonly BeamSize BeamSize_1_5__X_3_5_H = new() {
        Width = 1.5,
        Height = 3.5
    };

    public static readonly BeamSize BeamSize_1_5__X_4_H = new() {
        Width = 1.5,
        Height = 4.0
    };

    public static readonly BeamSize BeamSize_1_5__X_5_H = new() {
        Width = 1.5,
        Height = 5.0
    };

    public static readonly BeamSize BeamSize_2__X_4_H = new() {
        Width = 2.0,
        Height = 4.0
    };

    public static readonly BeamSize BeamSize_2__X_5_H = new() {
        Width = 2.0,
        Height = 5.0
    };

    public static readonly BeamSize BeamSize_2__X_6_H = new() {
        Width = 2.0,
        Height = 6.0
    };

    public static readonly BeamSize BeamSize_2__X_7_H = new() {
        Width = 2.0,
        Height = 7.0
    };

    public static readonly BeamSize BeamSize_2_5__X_3_H = new() {
        Width = 2.5,
        Height = 3.0
    };

    /// <summary>
    /// 3.625 is exactly representable as a double, so a size written with the same literal
    /// elsewhere compares equal to this key.
    /// </summary>
    public static readonly BeamSize BeamSize_2_5__X_3_625_H = new() {
        Width = 2.5,
        Height = 3.625
    };

    public static readonly BeamSize BeamSize_2_5__X_4_H = new() {
        Width = 2.5,
        Height = 4.0
    };

    public static readonly BeamSize BeamSize_2_5__X_4_5_H = new() {
        Width = 2.5,
        Height = 4.5
    };

    public static readonly BeamSize BeamSize_2_5__X_5_H = new() {
        Width = 2.5,
        Height = 5.0
    };

    /// <summary>
    /// Uses indexer assignment rather than Add, so assigning the same size twice would keep only
    /// the last table instead of throwing.
    /// </summary>
    static BeamSizes() {
        // The capacity of 15 matches the number of pairs listed. In every table here capacity
        // never rises as length grows, so GetMaximumCapacity returns the length-60 value and
        // GetMinimumCapacity the length-144 value; for this size those are 3590 and 600.
        Capacities[BeamSize_1_5__X_2_H] = new List<(double length, double capacity)>(15){
            (60, 3590),
            (66, 2950),
            (72, 2480),
            (78, 2100),
            (84, 1800),
            (90, 1560),
            (96, 1370),
            (102, 1210),
            (108, 1080),
            (114, 960),
            (120, 860),
            (126, 800),
            (132, 720),
            (138, 650),
            (144, 600)
        };
        // GetCapacity takes only exact lengths. Here 96 gives 2330, while 100, between 96 and 102,
        // matches no pair and yields 0 rather than an interpolated value.
        Capacities[BeamSize_1_5__X_2_5_H] = new List<(double length, double capacity)>(15){
            (60, 5430),
            (66, 4920),
            (72, 4180),
            (78, 3550),
            (84, 3050),
            (90, 2650),
            (96, 2330),
            (102, 2060),
            (108, 1830),
            (114, 1630),
            (120, 1480),
            (126, 1340),
            (132, 1220),
            (138, 1100),
            (144, 1010)
        };
        // For 1.5 by 3, GetCapacityRangeDescription reads 6750 - 1580 lbs.
        Capacities[BeamSize_1_5__X_3_H] = new List<(double length, double capacity)>(15){
            (60, 6750),
            (66, 6100),
            (72, 5600),
            (78, 5180),
            (84, 4680),
            (90, 4070),
            (96, 3580),
            (102, 3170),
            (108, 2830),
            (114, 2530),
            (120, 2290),
            (126, 2070),
            (132, 1890),
            (138, 1720),
            (144, 1580)
        };
        Capacities[BeamSize_1_5__X_3_5_H] = new List<(double length, double capacity)>(15){
            (60, 8410),
            (66, 7640),
            (72, 7000),
            (78, 6460),
            (84, 6010),
            (90, 5600),
            (96, 5180),
            (102, 4600),
            (108, 4100),
            (114, 3670),
            (120, 3320),
            (126, 3000),
            (132, 2720),
            (138, 2500),
            (144, 2300)
        };
        Capacities[BeamSize_1_5__X_4_H] = new List<(double length, double capacity)>(15){
            (60, 10400),
            (66, 9500),
            (72, 8710),
            (78, 8030),
            (84, 7450),
            (90, 6970),
            (96, 6530),
            (102, 6140),
            (108, 5720),
            (114, 5120),
            (120, 4620),
            (126, 4180),
            (132, 3800),
            (138, 3480),
            (144, 3200)
        };
        // The first two entries repeat 12000. Min and Max still work on duplicates, giving a range
        // of 12000 - 5460 lbs.
        Capacities[BeamSize_1_5__X_5_H] = new List<(double length, double capacity)>(15){
            (60, 12000),
            (66, 12000),
            (72, 11900),
            (78, 10800),
            (84, 10200),
            (90, 9520),
            (96, 8930),
            (102, 8400),
            (108, 7920),
            (114, 7510),
            (120, 7140),
            (126, 6800),
            (132, 6480),
            (138, 5950),
            (144, 5460)
        };
        // No value in any table exceeds 12000, and several tables start at that figure.
        Capacities[BeamSize_2__X_4_H] = new List<(double length, double capacity)>(15){
            (60, 12000),
            (66, 11550),
            (72, 10600),
            (78, 9780),
            (84, 9090),
            (90, 8480),
            (96, 7950),
            (102, 7480),
            (108, 6960),
            (114, 6250),
            (120, 5640),
            (126, 5100),
            (132, 4660),
            (138, 4250),
            (144, 3900)
        };
        // Five lengths up to 84 share 12000, and values then fall from 11400 at 90 to 6600 at 144.
        Capacities[BeamSize_2__X_5_H] = new List<(double length, double capacity)>(15){
            (60, 12000),
            (66, 12000),
            (72, 12000),
            (78, 12000),
            (84, 12000),
            (90, 11400),
            (96, 10680),
            (102, 10050),
            (108, 9500),
            (114, 9000),
            (120, 8530),
            (126, 8130),
            (132, 7760),
            (138, 7100),
            (144, 6600)
        };
        // Nine leading lengths share 12000, so the range for this size is 12000 - 9170 lbs.
        Capacities[BeamSize_2__X_6_H] = new List<(double length, double capacity)>(15){
            (60, 12000),
            (66, 12000),
            (72, 12000),
            (78, 12000),
            (84, 12000),
            (90, 12000),
            (96, 12000),
            (102, 12000),
            (108, 12000),
            (114, 11580),
            (120, 11000),
            (126, 10450),
            (132, 10000),
            (138, 9550),
            (144, 9170)
        };
        // Thirteen lengths hold 12000 here, so only 138 and 144 give lower values, and the range
        // description reads 12000 - 11100 lbs.
        Capacities[BeamSize_2__X_7_H] = new List<(double length, double capacity)>(15){
            (60, 12000),
            (66, 12000),
            (72, 12000),
            (78, 12000),
            (84, 12000),
            (90, 12000),
            (96, 12000),
            (102, 12000),
            (108, 12000),
            (114, 12000),
            (120, 12000),
            (126, 12000),
            (132, 12000),
            (138, 11550),
            (144, 11100)
        };
        // At length 60, 2.5 by 4 gives 7960 and 2.5 by 5 gives 10980, both below the 12000 of the
        // 2-wide sizes of the same height, so a wider size does not always have a larger capacity
        // in these tables.
        Capacities[BeamSize_2_5__X_3_H] = new List<(double length, double capacity)>(15){
            (60, 5220),
            (66, 4810),
            (72, 4470),
            (78, 4180),
            (84, 3940),
            (90, 3730),
            (96, 3430),
            (102, 3080),
            (108, 2790),
            (114, 2540),
            (120, 2320),
            (126, 2120),
            (132, 1940),
            (138, 1800),
            (144, 1680)
        };
        // Values here drop more steeply after length 90, from 4870 to 4280 at 96.
        Capacities[BeamSize_2_5__X_3_625_H] = new List<(double length, double capacity)>(15){
            (60, 6940),
            (66, 6390),
            (72, 5920),
            (78, 5530),
            (84, 5200),
            (90, 4870),
            (96, 4280),
            (102, 3790),
            (108, 3380),
            (114, 3030),
            (120, 2730),
            (126, 2480),
            (132, 2260),
            (138, 2060),
            (144, 1900)
        };
        Capacities[BeamSize_2_5__X_4_H] = new List<(double length, double capacity)>(15){
            (60, 7960),
            (66, 7320),
            (72, 6780),
            (78, 6320),
            (84, 5930),
            (90, 5590),
            (96, 5290),
            (102, 4840),
            (108, 4320),
            (114, 3870),
            (120, 3490),
            (126, 3170),
            (132, 2890),
            (138, 2640),
            (144, 2420)
        };
        Capacities[BeamSize_2_5__X_4_5_H] = new List<(double length, double capacity)>(15){
            (60, 9420),
            (66, 8650),
            (72, 7990),
            (78, 7450),
            (84, 6980),
            (90, 6570),
            (96, 6220),
            (102, 5900),
            (108, 5600),
            (114, 5210),
            (120, 4700),
            (126, 4260),
            (132, 3880),
            (138, 3550),
            (144, 3260)
        };
        // This is the last table filled. For this size, GetCapacityDescription(120) returns
        // "Capacity per Beam 5930 lbs".
        Capacities[BeamSize_2_5__X_5_H] = new List<(double length, double capacity)>(15){
            (60, 10980),
            (66, 10070),
            (72, 9300),
            (78, 8660),
            (84, 8100),
            (90, 7620),
            (96, 7200),
            (102, 6830),
            (108, 6500),
            (114, 6200),
            (120, 5930),
            (126, 5570),
            (132, 5070),
            (138, 4640),
            (144, 4260)
        };
    }
}
