/*
 * Describes a platform product sized by a length, a level count, platform and cantilever row
 * counts and a list of ladder entries, each a quantity and a height. AllLadderHeight flattens
 * those entries into one height per ladder, and the position methods hand those heights to the
 * rows of width 24 and place bars along carriage sections. Render and RenderCantilevers draw the
 * platform and its supports in 3D, DrawTop draws a labelled plan view, and CalculateSections adds
 * parts to a BOM from carriage sections. GreenWalkViewModel holds the editable values with their
 * choice lists, fills them from a GreenWalk in Load and builds a new GreenWalk in Save.
 */
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.GREENWALK
{
    public class GreenWalk : global::MoDraw.Product
    {
        /// <summary>
        /// Plan and 3D dimensions shared by Render, RenderCantilevers and DrawTop; PlatformWidth is
        /// also halved to centre the top-view labels (23.469 / 2 = 11.7345).
        /// </summary>
        private const float PlatformHeight = 3.625f;
        private const float PlatformWidth = 23.469f;
        /// <summary>
        /// Taken off the length in the float constructor, then added back in Render and taken off
        /// again in DrawTop.
        /// </summary>
        private const float LengthExtra = 1.25f;

        public float PlatformLength;
        public int LevelQuantity;
        public int PlatformRowQuantiy;
        public int CantileverRowQuantity;
        public Utils.Core.GenericCollection<Ladder> Ladders;

        /// <summary>
        /// Rebuilt on every read, so loops that index it recompute it on each step. Each ladder
        /// entry is repeated LadderQuantity times, in list order: entries (2 × 60) and (1 × 72)
        /// give [60, 60, 72]. An empty Ladders gives an empty list.
        /// </summary>
        public List<float> AllLadderHeight
        {
            get
            {
                var result = new List<float>();
                foreach (var ladder in Ladders)
                {
                    for (int i = 0; i < ladder.LadderQuantity; i++)
                    {
                        result.Add(ladder.LadderHeight);
                    }
                }

                return result;
            }
        }

        public GreenWalk()
        {
            LevelQuantity = 1;
            PlatformRowQuantiy = 1;
            CantileverRowQuantity = 2;
            Ladders = new Utils.Core.GenericCollection<Ladder>();
        }

        /// <summary>
        /// platformLength 100 stores PlatformLength 98.75; the default constructor leaves
        /// PlatformLength at 0.
        /// </summary>
        public GreenWalk(float platformLength)
        {
            LevelQuantity = 1;
            PlatformRowQuantiy = 1;
            CantileverRowQuantity = 2;
            Ladders = new Utils.Core.GenericCollection<Ladder>();
            PlatformLength = platformLength - LengthExtra;
        }

        /// <summary>
        /// Walks the rows of width 24 in order and gives the i-th one a single ladder with the i-th
        /// flattened height. It stops adding once PlatformRowQuantiy rows or all flattened heights
        /// are used, whichever comes first. With heights [60, 72] and three platform rows, only the
        /// first two rows of width 24 get ladders.
        /// </summary>
        public IList<(float, float, Ladder)> GetLaddersPositions(IEnumerable<Row> rows)
        {
            var result = new List<(float, float, Ladder)>();

            var list = rows.Where(x => x.Width == 24);

            var i = 0;
            foreach (var row in list)
            {
                // i only grows when a row is taken, so once either limit is hit every later row is
                // skipped.
                if (i < PlatformRowQuantiy
                    && i < AllLadderHeight.Count)
                {
                    result.Add((row.Zone.X, row.Zone.Y, new Ladder(1, AllLadderHeight[i])));
                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// Gives each of the first PlatformRowQuantiy rows of width 24 a height, even when there
        /// are fewer flattened heights than rows. With heights [60] and three platform rows, all
        /// three rows get 60.
        /// </summary>
        public IList<(float, float, float)> GetPlatformsPositionsLevel1(IEnumerable<Row> rows)
        {
            var result = new List<(float, float, float)>();

            var list = rows.Where(x => x.Width == 24);

            var i = 0;
            // Used for rows past the end of the height list; it is 0 when there are no ladders.
            var previousAddedHeight = AllLadderHeight.FirstOrDefault();
            foreach (var row in list)
            {
                if (i < PlatformRowQuantiy)
                {
                    if (i < AllLadderHeight.Count)
                    {
                        result.Add((row.Zone.X, row.Zone.Y, AllLadderHeight[i]));
                        previousAddedHeight = AllLadderHeight[i];
                    }
                    else
                    {
                        result.Add((row.Zone.X, row.Zone.Y, previousAddedHeight));
                    }

                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// For each of the first PlatformRowQuantiy rows of width 24, pairs the row's own flattened
        /// height with the first flattened height that differs from it.
        /// </summary>
        public IList<(float, float, float, float)> GetPlatformsPositionsLevel2(IEnumerable<Row> rows)
        {
            var result = new List<(float, float, float, float)>();

            var list = rows.Where(x => x.Width == 24);

            var i = 0;
            float previousHeight = 0;
            float previousAddedHeight = 0;
            foreach (var row in list)
            {
                if (i < PlatformRowQuantiy)
                {
                    // Search order is list order. With heights [60, 72] and row 0, the pair is
                    // (60, 72). With heights [60, 60], no height differs and nothing is added in
                    // this loop.
                    foreach (var height in AllLadderHeight)
                    {
                        if (i < AllLadderHeight.Count
                            && height != AllLadderHeight[i])
                        {
                            result.Add((row.Zone.X, row.Zone.Y, AllLadderHeight[i], height));
                            previousHeight = AllLadderHeight[i];
                            previousAddedHeight = height;
                            break;
                        }
                    }
                    // Adds a tuple for the row from the remembered pair after the search. If no
                    // differing height was found for this row, the pair comes from an earlier row,
                    // or is (0, 0) if none was ever found.
                    result.Add((row.Zone.X, row.Zone.Y, previousHeight, previousAddedHeight));
                    i++;
                }

            }

            return result;
        }

        /// <summary>
        /// Picks up to PlatformRowQuantiy aisle rows of width 24 that sit between two non-aisle
        /// rows. For each picked row it returns one (X, Y, height) tuple per bar offset. rows is
        /// read by index, and sections must hold at least one section.
        /// </summary>
        public IList<(float, float, float)> GetSafetyBarsPositions(List<Row> rows, List<Section> sections)
        {
            var result = new List<(float, float, float)>();

            var rowToAppend = new List<Row>();

            // Starts at 1 and stops before the last row, because each test reads the rows on both
            // sides of rows[i].
            for (int i = 1; rows.Count() > i; i++)
            {
                if (rowToAppend.Count >= PlatformRowQuantiy
                    || i + 1 >= rows.Count())
                    break;

                if (rows[i - 1].IsAisle == false
                    && rows[i].IsAisle
                    && rows[i].Width == 24
                    && rows[i + 1].IsAisle == false)
                {
                    rowToAppend.Add(rows[i]);
                }
            }

            // Uses the same rule as CalculateSections: more than three sections gives four bars
            // per row, otherwise three.
            var barsPerColumnQuantity = sections.Count() > 3 ? 4 : 3;

            // The top bar uses the first flattened ladder height, or 0 with no ladders.
            var previousAddedHeight = AllLadderHeight.FirstOrDefault();
            var offsets = new List<(float, float)>();
            switch (barsPerColumnQuantity)
            {
                case 3:
                    // Offsets are (Y, height) pairs. Low bars at height 5 sit at the start of the
                    // first section and at the end of the last section (its Y plus Length), and
                    // one bar at ladder height sits at that end too.
                    offsets.Add((sections[0].Zone.Location.Y, 5));
                    offsets.Add((sections.LastOrDefault().Zone.Location.Y + sections.LastOrDefault().Length, 5));
                    offsets.Add((sections.LastOrDefault().Zone.Location.Y + sections.LastOrDefault().Length, previousAddedHeight));
                    break;

                case 4:
                    offsets.Add((sections[0].Zone.Location.Y, 5));
                    // The extra low bar sits at the start of the fourth section, which exists
                    // because this case needs more than three sections.
                    offsets.Add((sections[3].Zone.Location.Y, 5));
                    offsets.Add((sections.LastOrDefault().Zone.Location.Y + sections.LastOrDefault().Length, 5));
                    offsets.Add((sections.LastOrDefault().Zone.Location.Y + sections.LastOrDefault().Length, previousAddedHeight));
                    break;
            }

            // With two picked rows and five sections, four offsets each give eight tuples.
            foreach (var row in rowToAppend)
            {
                foreach (var offset in offsets)
                {
                    result.Add((row.Zone.X, offset.Item1, offset.Item2));
                }
            }

            return result;
        }

        #region 2.5 process

        /// <summary>
        /// Draws the platform as one cube, shifted down by PlatformHeight inside a Save/Restore
        /// pair so the shift does not leak to later drawing.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(0,
                             0,
                             -PlatformHeight);

            // Adding LengthExtra back gives the length passed to the constructor: 98.75 + 1.25 =
            // 100.
            drawer.DrawCube(PlatformWidth,
                            PlatformLength + LengthExtra,
                            PlatformHeight);

            drawer.Restore();
        }

        /// <summary>
        /// Draws cantilever blocks along the first and last carriages, once per level height. Each
        /// side gets one block at the start of every section plus one at the end of its last
        /// section. With four sections and two levels, that is (4 + 1) × 2 levels × 2 sides = 20
        /// blocks. mobileCarriages and Ladders must each hold at least one item.
        /// </summary>
        public void RenderCantilevers(IDrawer3D drawer, IEnumerable<Carriage> mobileCarriages)
        {
            var leftCarriage = mobileCarriages.FirstOrDefault();
            var leftCarriageLastSection = leftCarriage.Sections.LastOrDefault();

            var rightCarriage = mobileCarriages.LastOrDefault();
            var rightCarriageLastSection = rightCarriage.Sections.LastOrDefault();

            // Heights come from the ladder entries themselves, not the flattened list. A second
            // level is drawn only when LevelQuantity is 2 and a second entry exists.
            var ladders = new List<float>() { Ladders.FirstOrDefault().LadderHeight };
            if (LevelQuantity == 2
                && Ladders.Count > 1)
            {
                ladders.Add(Ladders[1].LadderHeight);
            }

            foreach (var ladder in ladders)
            {
                foreach (var section in leftCarriage.Sections)
                {
                    drawer.Save();

                    // Subtracting 0.625, half the 1.25 block depth, centres the block on the
                    // section start. The z origin is the level height lowered by the platform
                    // thickness.
                    drawer.SetOrigin(section.Zone.Location.X,
                                     section.Zone.Location.Y - 0.625f,
                                     ladder - PlatformHeight);

                    // A negative width runs the block back from the section's X on this side. The
                    // -23 height runs it downward.
                    drawer.DrawCube(-1.25,
                                    1.25,
                                    -23);

                    drawer.Restore();
                }

                // Closing block at the far end of the last section, so a carriage with n sections
                // gets n + 1 blocks.
                drawer.Save();

                drawer.SetOrigin(leftCarriageLastSection.Zone.Location.X,
                                 leftCarriageLastSection.Zone.Location.Y - 0.625f + leftCarriageLastSection.Length,
                                 ladder - PlatformHeight);

                drawer.DrawCube(-1.25,
                                1.25,
                                -23);

                drawer.Restore();

                foreach (var section in rightCarriage.Sections)
                {
                    drawer.Save();

                    // On this side the origin is moved to the section's far edge (X + Width), and
                    // the width is positive so the block runs outward.
                    drawer.SetOrigin(section.Zone.Location.X + section.Width,
                                     section.Zone.Location.Y - 0.625f,
                                     ladder - PlatformHeight);

                    drawer.DrawCube(1.25,
                                    1.25,
                                    -23);

                    drawer.Restore();
                }

                drawer.Save();

                drawer.SetOrigin(rightCarriageLastSection.Zone.Location.X + rightCarriageLastSection.Width,
                                 rightCarriageLastSection.Zone.Location.Y - 0.625f + rightCarriageLastSection.Length,
                                 ladder - PlatformHeight);

                drawer.DrawCube(1.25,
                                1.25,
                                -23);

                drawer.Restore();
            }
        }
        #endregion

        #region Drawings

        public override void DrawFront(IDrawer drawer)
        {
        }

        public override void DrawSide(IDrawer drawer)
        {
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();

            drawer.Restore();
        }

        #endregion

        #region Draw TOP

        /// <summary>
        /// Draws the platform outline with a level-count label centred on it. firstHeight and
        /// secondHeight are printed in inches, 5 and 10 units below the label, and only when
        /// greater than 0.
        /// </summary>
        public void DrawTop(IGraphics2D drawer, float firstHeight = 0, float secondHeight = 0)
        {
            drawer.Save();

            // The rectangle starts 0.625 in from the origin. Its height takes LengthExtra off a
            // second time: constructor length 100 gives 98.75 − 1.25 = 97.5.
            drawer.DrawRectangle(x: 0,
                                 y: 0.625,
                                 width: PlatformWidth,
                                 height: PlatformLength - LengthExtra,
                                 borderColor: System.Drawing.Color.Black,
                                 fillColor: System.Drawing.Color.White);

            drawer.DrawText(11.7345f,
                            PlatformLength / 2,
                            $"{LevelQuantity} Levels",
                            true);
            if (firstHeight > 0)
            {
                drawer.DrawText(11.7345f,
                                PlatformLength / 2 - 5,
                                $"{firstHeight}\"",
                                true);
            }
            if (secondHeight > 0)
            {
                drawer.DrawText(11.7345f,
                                PlatformLength / 2 - 10,
                                $"{secondHeight}\"",
                                true);
            }

            drawer.Restore();
        }

        #endregion

        /// <summary>
        /// The base override adds nothing; parts are added through CalculateSections, which needs
        /// the carriages.
        /// </summary>
        public override void Calculate(BOM quote)
        {
        }

        /// <summary>
        /// Adds this product's parts to the quote. Counts come from the first carriage's sections,
        /// so carriages must hold at least one carriage.
        /// </summary>
        public void CalculateSections(BOM quote, List<Carriage> carriages)
        {
            // One item per section boundary (sections + 1), two per carriage, per level: 4
            // sections, 2 carriages and 2 levels give 5 × 2 × 2 × 2 = 40.
            quote.AddProduct((carriages.FirstOrDefault().Sections.Count + 1) * carriages.Count * 2 * LevelQuantity,
                             BOM.Format("4D.161.001"));

            // One line per ladder entry, with the entry's height formatted into the part code.
            foreach (var ladder in Ladders)
            {
                quote.AddProduct(ladder.LadderQuantity,
                                 BOM.Format("4D.164.{0:0000_8TH}", ladder.LadderHeight));
            }

            var sections = carriages.FirstOrDefault().Sections;
            // Three or four items per platform row, matching the bar count in
            // GetSafetyBarsPositions.
            var barsPerColumnQuantity = sections.Count > 3 ? 4 : 3;
            quote.AddProduct(barsPerColumnQuantity * PlatformRowQuantiy,
                             BOM.Format("4D.162.001"));

            quote.AddProduct((sections.Count + 1) * CantileverRowQuantity * LevelQuantity,
                             BOM.Format("4D.163.001"));

            foreach (var section in sections)
            {
                // One line per section, with a part code built from the section length less 3.5.
                // Its quantity is platform rows × levels.
                quote.AddProduct(PlatformRowQuantiy * LevelQuantity,
                                 BOM.Format("4D.160.{0:0000_8TH}", section.Length - 3.5f));
            }
        }
    }

    #region 2.5 classes
    /// <summary>
    /// Editable state for the product: three numeric settings with choice lists and a collection of
    /// ladder view models, plus a command that adds ladders.
    /// </summary>
    public class GreenWalkViewModel
    {
        /// <summary>
        /// Fixed to true; nothing in this class changes it.
        /// </summary>
        public bool HasGreenWalkAccess { get; } = true;

        public DataViewModel<int> GreenWalkLevelQuantity { get; set; }
        public DataViewModel<int> GreenWalkPlatformRowQuantity { get; set; }
        public DataViewModel<int> GreenWalkCantilevers { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<LadderViewModel> Ladders { get; set; }
        public Foundation.DelegateCommand AddLadder { get; }

        /// <summary>
        /// Defaults 1, 1 and 2 match the GreenWalk constructors. InitializeChoices must run after
        /// the data models and Ladders exist, because it reads and clears them.
        /// </summary>
        public GreenWalkViewModel()
        {
            // Commands
            AddLadder = new Foundation.DelegateCommand(AddNewLadder);

            // Programs data
            GreenWalkLevelQuantity = new DataViewModel<int>()
            {
                Title = "Level Quantity",
                Value = 1
            };
            GreenWalkPlatformRowQuantity = new DataViewModel<int>()
            {
                Title = "Platform Row Quantity",
                Value = 1
            };
            GreenWalkCantilevers = new DataViewModel<int>()
            {
                Title = "Cantilever Supports Row Quantity",
                Value = 2
            };
            Ladders = new System.Collections.ObjectModel.ObservableCollection<LadderViewModel>();

            // Initialize program data
            InitializeChoices();
        }

        /// <summary>
        /// Fills the choice lists and resets Ladders to one default ladder, quantity 1 and height
        /// 60.
        /// </summary>
        private void InitializeChoices()
        {
            // Copy of the current ladders. It is empty when called from the constructor, and it is
            // the collection passed to the new default ladder.
            var ladders = new System.Collections.ObjectModel.ObservableCollection<LadderViewModel>();

            foreach (var ladder in Ladders)
            {
                ladders.Add(ladder);
            }

            GreenWalkLevelQuantity.SetChoices(GetGreenWalkLevelQuantityChoices());
            GreenWalkPlatformRowQuantity.SetChoices(GetGreenWalkPlatformRowQuantityChoices());
            GreenWalkCantilevers.SetChoices(GetGreenWalkCantileversChoices());

            Ladders.Clear();

            Ladders.Add(new LadderViewModel(ladders,
                                            new DataViewModel<int>()
                                            {
                                                Value = 1
                                            },
                                            new DataViewModel<float>()
                                            {
                                                Value = 60
                                            }));
        }

        /// <summary>
        /// Builds a new collection from the model's ladders and hands that same collection to each
        /// LadderViewModel it holds. An empty model still gets one default ladder, quantity 1 and
        /// height 60.
        /// </summary>
        public void Load(GreenWalk greenWalk)
        {
            var ladders = new System.Collections.ObjectModel.ObservableCollection<LadderViewModel>();

            foreach (var ladder in greenWalk.Ladders)
            {
                ladders.Add(new LadderViewModel(ladders,
                                                new DataViewModel<int>()
                                                {
                                                    Value = ladder.LadderQuantity
                                                },
                                                new DataViewModel<float>()
                                                {
                                                    Value = ladder.LadderHeight
                                                }));
            }

            if (greenWalk.Ladders.Count == 0)
            {
                ladders.Add(new LadderViewModel(ladders,
                                                new DataViewModel<int>()
                                                {
                                                    Value = 1
                                                },
                                                new DataViewModel<float>()
                                                {
                                                    Value = 60
                                                }));
            }

            GreenWalkLevelQuantity.Value = greenWalk.LevelQuantity;
            GreenWalkPlatformRowQuantity.Value = greenWalk.PlatformRowQuantiy;
            GreenWalkCantilevers.Value = greenWalk.CantileverRowQuantity;
            // Replaces the Ladders reference instead of refilling the existing collection.
            Ladders = ladders;
        }

        /// <summary>
        /// Builds a new GreenWalk from the current values. carriageLength goes through the float
        /// constructor, so 100 is stored as PlatformLength 98.75.
        /// </summary>
        public GreenWalk Save(float carriageLength)
        {
            var ladders = new Utils.Core.GenericCollection<Ladder>();
            foreach (var ladder in Ladders)
            {
                ladders.Add(new Ladder(ladder.Quantity.Value, ladder.Height.Value));
            }
            // CantileverRowQuantity is saved from the GreenWalkCantilevers value.
            return new GreenWalk(carriageLength)
            {
                LevelQuantity = GreenWalkLevelQuantity.Value,
                PlatformRowQuantiy = GreenWalkPlatformRowQuantity.Value,
                CantileverRowQuantity = GreenWalkCantilevers.Value,
                Ladders = ladders
            };
        }

        /// <summary>
        /// Handler behind AddLadder. It adds a default ladder, quantity 1 and height 60, unless the
        /// ladder count has reached the number of height choices.
        /// </summary>
        private void AddNewLadder()
        {
            if (Ladders.Count >= GetGreenWalkHeightChoices().Count())
            {
                return;
            }

            Ladders.Add(new LadderViewModel(Ladders,
                                            new DataViewModel<int>()
                                            {
                                                Value = 1
                                            },
                                            new DataViewModel<float>()
                                            {
                                                Value = 60
                                            }));
        }

        //GREENWALK
        public static IEnumerable<Choice<int>> GetGreenWalkLevelQuantityChoices() => ChoiceHelper.GetIntegerChoices(1, 2);

        /// <summary>
        /// Choice ranges for the three settings: levels 1 to 2, platform rows 1 to 4, cantilever
        /// rows 0 to 2.
        /// </summary>
        public static IEnumerable<Choice<int>> GetGreenWalkPlatformRowQuantityChoices() => ChoiceHelper.GetIntegerChoices(1, 4);

        public static IEnumerable<Choice<int>> GetGreenWalkCantileversChoices() => ChoiceHelper.GetIntegerChoices(0, 2);

        /// <summary>
        /// Its count also caps how many ladder entries AddNewLadder allows.
        /// </summary>
        public static IEnumerable<Choice<float>> GetGreenWalkHeightChoices() => ChoiceHelper.GetMeasureChoices(48, 96, 12);

    }
    #endregion
}
