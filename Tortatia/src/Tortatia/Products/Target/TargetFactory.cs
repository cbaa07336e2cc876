/*
 * Holds a fixed table of carriage definitions and looks up the one whose section list matches a
 * caller's list exactly. Each definition ties an ordered list of section lengths to a total
 * length, bumper and ressort counts with their product codes, rail distances, and carriage-section
 * code patterns. The static constructor fills the private table once, before any static member is
 * first used, so GetCarriageDef always searches a populated list. A lookup that finds no entry
 * sets the public UnknownCarriage flag and returns the default value instead of a definition.
 * Because both the table and the flag are static, every caller in the process shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Target
{
    /// <summary>
    /// Static, so one table and one UnknownCarriage flag serve every caller, and nothing in the
    /// class is per-instance.
    /// </summary>
    public static class TargetFactory
    {
        /// <summary>
        /// Starts false, and this class only ever sets it to true, in GetCarriageDef when no entry
        /// matches. Nothing here clears it, so after any lookup misses it reads true until some
        /// other code writes false. It is a public field, so any code can also read or set it
        /// directly.
        /// </summary>
        public static bool UnknownCarriage = false;
        /// <summary>
        /// Runs once, before the first use of any static member and after the UnknownCarriage
        /// initializer has run. It assigns a new list to CarriageDefs, so adding or changing an
        /// entry here affects every later lookup. Entries go in ascending Length, twelve apart from
        /// 73.25 up to 493.25, then one jump to 577.25 for the twelve-section entry.
        /// </summary>
        static TargetFactory()
        {

            // Each entry's Sections sequence is its lookup key, compared in order and by exact
            // float value, so {36, 48} and {48, 36} are different keys. As written, no two entries
            // share a sequence, and every key uses only 36 and 48 with any 36s first. The code
            // does not tie the other arrays to Sections. RailDistances and CarriageSections have
            // their own element counts: the first entry has two of each, while the {36, 36, 48}
            // entry has three rail distances and two section codes.
            CarriageDefs = new List<TargetCarriageDef>()
            {
                new TargetCarriageDef(){
                    // Length is the sum of Sections plus 1.25. Here 36 + 36 = 72, and 78.38 - 5.13
                    // = 73.25. Every entry uses the same X.38 - 5.13 form, with X equal to the
                    // section sum plus 6. Every entry's first RailDistances value subtracts 2.25
                    // and 2.00 from its base, which gives 40.625 here. BumperProduct and
                    // RessortProduct are the same strings in all entries. RessortCount rises 6, 8,
                    // 10, 12 as the section count grows, while BumperCount varies per entry.
                    Length = 78.38f - 5.13f, Sections = new[]{ 36f,36f },
                    BumperCount = 6, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 44.875f - 2.25f - 2.00f, 12f }, CarriageSections = new[] { "MCLBLMEU07325.{0:8TH}.14" }
                },
                new TargetCarriageDef(){
                    Length = 90.38f - 5.13f, Sections = new[]{ 36f,48f },
                    BumperCount = 6, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 56.875f - 2.25f - 2.00f, 12f }, CarriageSections = new[] { "MCLBLMEU08525.{0:8TH}.11" }
                },
                new TargetCarriageDef(){
                    Length = 102.38f - 5.13f, Sections = new[]{ 48f,48f },
                    BumperCount = 6, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 58.875f - 2.25f - 2.00f, 22f }, CarriageSections = new[] { "MCLBLMEU09725.{0:8TH}.10" }
                },
                new TargetCarriageDef(){
                    Length = 114.38f - 5.13f, Sections = new[]{ 36f, 36f, 36f },
                    BumperCount = 6, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 70.875f -2.25f - 2.00f, 22f }, CarriageSections = new[] { "MCLBLMEU10925.{0:8TH}.10" }
                },
                new TargetCarriageDef(){
                    Length = 126.38f - 5.13f, Sections = new[]{ 36f,36f,48f },
                    BumperCount = 8, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 34.875f - 2.25f - 2.00f, 48f, 22f }, CarriageSections = new[] { "MCLBMES06363.{0:8TH}.22", "MCLBLMEE05763.{0:8TH}.01" }
                },
                new TargetCarriageDef(){
                    Length = 138.38f - 5.13f, Sections = new[]{ 36f,48f,48f },
                    BumperCount = 8, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 30f, 22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEE03963.{0:8TH}.01" }
                },
                new TargetCarriageDef(){
                    Length = 150.38f - 5.13f, Sections = new[]{ 48f,48f,48f },
                    BumperCount = 8, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 30f, 22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEE03963.{0:8TH}.01" }
                },
                new TargetCarriageDef(){
                    Length = 162.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f },
                    BumperCount = 10, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 54f, 22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEE06363.{0:8TH}.18" }
                },
                new TargetCarriageDef(){
                    Length = 174.38f - 5.13f, Sections = new[]{ 36f,36f,48f,48f },
                    BumperCount = 12, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 54f, 22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBMEE06363.{0:8TH}.18" }
                },
                new TargetCarriageDef(){
                    Length = 186.38f - 5.13f, Sections = new[]{ 36f,48f,48f,48f },
                    BumperCount = 12, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 78f, 22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 198.38f - 5.13f, Sections = new[]{ 48f,48f,48f,48f },
                    BumperCount = 12, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 6, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 78f, 22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 210.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f,48f },
                    BumperCount = 12, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 54f, 48f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 222.38f - 5.13f, Sections = new[]{ 36f,36f,48f,48f,48f },
                    BumperCount = 12, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 54f, 48f,22f },  CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 234.38f - 5.13f, Sections = new[]{ 36f,48f,48f,48f,48f },
                    BumperCount = 14, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 48f, 78f,22f },  CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA04800.{0:8TH}.01", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 246.38f - 5.13f, Sections = new[]{ 48f,48f,48f,48f,48f },
                    BumperCount = 14, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 48f, 78f,22f },  CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA04800.{0:8TH}.01", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 258.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f,48f,48f },
                    BumperCount = 16, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 78f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 270.38f - 5.13f, Sections = new[]{ 36f,36f,48f,48f,48f,48f },
                    BumperCount = 16, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 78f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 282.38f - 5.13f, Sections = new[]{ 36f,48f,48f,48f,48f,48f },
                    BumperCount = 16, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 54f, 48f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 294.38f - 5.13f, Sections = new[]{ 48f,48f,48f,48f,48f,48f },
                    BumperCount = 16, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 54f, 48f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 306.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f,48f,48f,48f, },
                    BumperCount = 20, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 54f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEE06363.{0:8TH}.18" },
                },
                new TargetCarriageDef(){
                    Length = 318.38f - 5.13f, Sections = new[]{ 36f,36f,48f,48f,48f,48f, 48f, },
                    BumperCount = 18, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 54f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEE06363.{0:8TH}.18" },
                },
                new TargetCarriageDef(){
                    Length = 330.38f - 5.13f, Sections = new[]{ 36f,48f,48f,48f,48f,48f, 48f, },
                    BumperCount = 20, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 78f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 342.38f - 5.13f, Sections = new[]{ 48f,48f,48f,48f,48f,48f,48f, },
                    BumperCount = 20, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 78f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 354.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f,48f,48f,48f, 48f },
                    BumperCount = 20, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 48f, 72f,54f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA04800.{0:8TH}.01", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEE06363.{0:8TH}.18" },
                },
                new TargetCarriageDef(){
                    Length = 366.38f - 5.13f, Sections = new[]{ 36f,36f,48f,48f,48f,48f, 48f, 48f },
                    BumperCount = 20, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 54f,48f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 378.38f - 5.13f, Sections = new[]{ 36f,48f,48f,48f,48f,48f,48f, 48f },
                    BumperCount = 22, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 48f, 72f, 72f,78f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA04800.{0:8TH}.01", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33","MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 390.38f - 5.13f , Sections = new[]{ 48f,48f,48f,48f,48f,48f,48f,48f, },
                    BumperCount = 22, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 8, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 72f,54f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEE06363.{0:8TH}.18"},
                },
                new TargetCarriageDef(){
                    Length = 402.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f,48f,48f,48f, 48f, 48f },
                    BumperCount = 24, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 72f,78f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 414.38f - 5.13f, Sections = new[]{ 36f,36f,48f,48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 24, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 72f,78f,22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 426.38f - 5.13f, Sections = new[]{ 36f,48f,48f,48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 24, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 72f,54f,48f,22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 438.38f - 5.13f, Sections = new[]{ 48f,48f,48f,48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 24, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 72f,54f,48f,22f}, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 450.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f, 48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 26, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 72f,48f, 78f, 22f}, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA04800.{0:8TH}.01", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 462.38f - 5.13f, Sections = new[]{ 36f, 36f, 48f, 48f, 48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 28, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 72f,48f, 78f, 22f }, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA04800.{0:8TH}.01", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 474.38f - 5.13f, Sections = new[]{ 36f, 48f, 48f, 48f, 48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 28, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 72f, 72f, 78f, 22f }, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 486.38f - 5.13f, Sections = new[]{ 48f, 48f, 48f, 48f, 48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 28, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 72f, 72f, 78f, 22f}, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE08763.{0:8TH}.01" },
                },
                new TargetCarriageDef(){
                    Length = 498.38f - 5.13f, Sections = new[]{ 36f,36f,36f,48f,48f,48f,48f, 48f, 48f, 48f, 48f },
                    BumperCount = 28, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 10, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 64.875f - 2.25f - 2.00f, 72f, 72f, 72f, 72f, 54f, 48f, 22f}, CarriageSections = new[] { "MCLBLMES09363.{0:8TH}.19", "MCLBMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
                new TargetCarriageDef(){
                    Length = 582.38f - 5.13f, Sections = new[]{ 48f,48f,48f,48f,48f,48f,48f, 48f, 48f, 48f, 48f, 48f },
                    BumperCount = 32, BumperProduct = "MOCBUMPSB.012.MS", RessortCount = 12, RessortProduct = "D27.114.001",
                    RailDistances = new[]{ 76.875f - 2.25f - 2.00f, 72f, 72f, 72f, 72f, 72f, 54f, 48f,22f}, CarriageSections = new[] { "MCLBLMES10563.{0:8TH}.18", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEA07200.{0:8TH}.33", "MCLBMEA07200.{0:8TH}.33", "MCLBLMEE11163.{0:8TH}.02" },
                },
            };
        }
        /// <summary>
        /// Private, with a private setter, so only the static constructor assigns it and outside
        /// code reaches entries only through GetCarriageDef. The list's order matters only when
        /// GetCarriageDef must choose between several matching entries.
        /// </summary>
        private static List<TargetCarriageDef> CarriageDefs { get; set; }
        /// <summary>
        /// Returns the table entry whose Sections equals the given array element by element. When
        /// no entry matches, it sets UnknownCarriage and returns the type's default (null for a
        /// reference type). For example, {36f, 48f} returns the entry of Length 85.25, while {48f,
        /// 36f} or an empty array matches nothing. A null sections array makes SequenceEqual throw
        /// ArgumentNullException before anything is returned.
        /// </summary>
        public static TargetCarriageDef GetCarriageDef(float[] sections, bool extraRails) {
            // Where is deferred, so defs is a query, not a list. Each later Count, FirstOrDefault
            // or LastOrDefault call runs the comparison over the whole table again. SequenceEqual
            // uses default float equality with no tolerance, so 36.0001f does not match 36f. The
            // arrays must also have the same length, so a prefix such as {36f} does not match
            // {36f, 36f}.
            var defs = CarriageDefs.Where(x => x.Sections.SequenceEqual(sections));
            // A miss does not throw. The shared flag is raised, and the method goes on to return a
            // default value below.
            if (defs.Count() == 0) {
                // The flag is set on a miss but never cleared here. A later successful lookup
                // leaves it true, so readers see only whether some lookup has missed since it was
                // last reset.
                UnknownCarriage = true;
            }
            var count = defs.Count();
            //get first matching def if extra rails are wanted; otherwise get the last
            var def = extraRails ? defs.FirstOrDefault() : defs.LastOrDefault();
            // With the table as built, each Sections sequence appears once, so FirstOrDefault and
            // LastOrDefault give the same entry and extraRails does not change the result. The
            // choice matters only if entries with equal Sections exist: extraRails true then
            // returns the earliest in list order, and false returns the latest. A default return
            // always means the query was empty and UnknownCarriage has just been set.
            return def;
        }
    }
}
