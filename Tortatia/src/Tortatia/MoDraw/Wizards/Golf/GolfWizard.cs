/*
 * Builds golf-bag storage systems on mobile BulkNRollGen2 carriages sized to a floor space, and
 * searches a grid of spaces for the smallest golf-bag count that meets a request.
 * CreateGolfSystemFromSpace takes the preset from CreateGolfSystem and splits the usable length
 * with GetSections, using the widths GolfBulkRakBoltedShelving offers. It then adds double-faced
 * mobile carriages and a 36 aisle. Last, InitializeGolfSystem gives every section the same base
 * and support shelf group. GetGolfBagCount, SelectFromGolfBagCount and GolfWizardView all go
 * through that path to read GolfBagCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tortatia.MoDraw.Main;
using Tortatia.Products.BulkNRollGen2;
using Tortatia.Products.BulkNRollGen2.Components;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Wizards.Golf
{

    public static class GolfWizard
    {
        /// <summary>
        /// Preset with golf shelving, no tops, a depth of 15, a height of 96, columns on, minimum
        /// rail calculation, two tiers, and an HSC handle with lock pins in black; the caller adds
        /// sections and carriages.
        /// </summary>
        private static BulkNRollGen2System CreateGolfSystem()
        {
            BulkNRollGen2System bulkNRollGen2 = new BulkNRollGen2System()
            {
                IsNew = true,
                IsGolf = true
            };

            bulkNRollGen2.SetShelving("Golf BoltedBULKRAK");
            bulkNRollGen2.GeneralOption.Tops.Value = false;
            bulkNRollGen2.DefaultOption.ShelfType = "BKGolfBaseShelf";
            bulkNRollGen2.SetShelfDepth(15f);
            bulkNRollGen2.SetShelvingHeight(96f);
            bulkNRollGen2.Column.Value = true;
            bulkNRollGen2.RailCalculation = Tortatia.Products.GreenRak2.GreenRakSystem.RailCalculationEnum.Minimum;
            bulkNRollGen2.DefaultOption.Tiers = 2;
            bulkNRollGen2.Height = 96f;
            HandleOption orCreate = HandleCommand.GetFrom(bulkNRollGen2).Value;
            orCreate.Name = "HSC";
            orCreate.LockPins.Value = true;
            orCreate.Color = MoMoney.ColorChart.Black.Name;
            return bulkNRollGen2;
        }

        public static BulkNRollGen2System CreateGolfSystemFromSpace(float surfaceWidth, float surfaceLength)
        {
            // Each carriage takes 31 of width here, against 33 in the archive wizard; for a width
            // of 360, (360 - 36) / 31 = 10.45, so 10 carriages.
            int numberOfCarriage = (int)Math.Floor((double)((surfaceWidth - 36f) / 31f));
            // Section widths come from the available golf shelving widths, with the largest that
            // fits chosen first; 7 and 4 are taken off the length as in the archive wizard.
            CarriageLength length = new CarriageLength(GetSections(surfaceLength - 7 - 4, GolfBulkRakBoltedShelving.GetAvailableWidthsStatic().ToArray()).ToList());
            BulkNRollGen2System bulkNRollGen2 = CreateGolfSystem();
            bulkNRollGen2.SetSections(length.nbSec1, length.Sec1, length.nbSec2, length.Sec2, length.nbSec3, length.Sec3);
            bulkNRollGen2.AddCarriages(numberOfCarriage, new Carriage()
            {
                IsMobile = true,
                IsDoubleFace = true,
            });
            bulkNRollGen2.AddAisle(36f);

            // Runs with the default two tiers after carriages and sections exist, since it assigns
            // its group to every section.
            InitializeGolfSystem(bulkNRollGen2);
            return bulkNRollGen2;
        }

        public static int GetGolfBagCount(float spaceWidth, float spaceLength)
        {
            int count = CreateGolfSystemFromSpace(spaceWidth, spaceLength).GolfBagCount;
            // Passes the count through FloorInt with a step of 10, the same step as the count
            // choices in GolfWizardView, which run from 10 to 5000.
            return Utils.Core.MathService.FloorInt(count, 10);
        }

        public static GolfWizardChoice SelectFromGolfBagCount(int golfBagCount)
        {
            List<GolfWizardChoice> choices = new List<GolfWizardChoice>();
            // The start side is ceiling(sqrt(count / 2)) * 12; for 500 bags, sqrt(250) = 15.8
            // rounds up to 16 and gives 192, so widths start at 228 and lengths at 192, each range
            // extending 96 in steps of 12.
            float rawSideLength = Utils.Core.MathService.Ceiling(Utils.Core.MathService.Sqrt((float)golfBagCount / 2)) * 12f;
            float widthStart = rawSideLength + 36f;
            float lengthStart = rawSideLength;
            float widthEnd = widthStart + 96f;
            float lengthEnd = lengthStart + 96f;
            foreach (float width in Utils.Core.GenericService.GetFloats(widthStart, widthEnd, 12))
            {
                foreach (float length in Utils.Core.GenericService.GetFloats(lengthStart, lengthEnd, 12))
                {
                    // Each candidate builds and initializes a complete system, which is why the
                    // view shows a wait cursor during this search.
                    BulkNRollGen2System system = CreateGolfSystemFromSpace(width, length);
                    choices.Add(new GolfWizardChoice()
                    {
                        Width = width,
                        Length = length,
                        GolfBagCount = system.GolfBagCount
                    });
                }
            }
            // Sorted ascending so the first match below is the lowest count at or above the
            // request; ties have no fixed order because List.Sort is unstable.
            choices.Sort((x, y) => x.GolfBagCount.CompareTo(y.GolfBagCount));

            foreach (GolfWizardChoice choice in choices)
            {
                if (choice.GolfBagCount >= golfBagCount)
                {
                    return choice;
                }
            }
            // No grid point reached the request; GolfWizardView then shows an error message.
            return null;
        }

        public static void Start()
        {
            GolfWizardView view = new GolfWizardView();
            view.SetDefaultSize(400, 200);
            if (!view.ShowDialog())
            {
                return;
            }
            // Uses the single-argument AddSystem, whereas the archive wizard passes false.
            MoDrawMain.Instance.AddSystem(view.CreateSystem());
            MoDrawMain.Instance.Redraw();
        }

        /// <summary>
        /// Same greedy split as in the archive wizard: the largest fitting width goes first, and
        /// the split stops once the remainder is not above the smallest width, so a remainder equal
        /// to it stays unfilled and an empty width list makes Min throw.
        /// </summary>
        private static IEnumerable<float> GetSections(float length, float[] values)
        {
            List<float> resultat = new List<float>();
            float remaining = length;
            var descendingList = values.OrderByDescending(x => x);
            float smallest = values.Min();
            while (remaining > smallest)
            {
                foreach (float number in descendingList)
                {
                    if (remaining >= number)
                    {
                        resultat.Add(number);
                        remaining -= number;
                        break;
                    }
                }
            }
            return resultat;
        }

        public static void InitializeGolfSystem(BulkNRollGen2System system, int tiers = 2)
        {
            // Below 1 the method returns before Initialize, leaving the system unconfigured and
            // its group shelves untouched; any value above 1 gives the same two-tier layout.
            if (tiers < 1)
            {
                return;
            }

            system.Initialize();
            system.Configure();

            // Existing custom group shelves are cleared before the GOLF group is created.
            system.CustomGroupShelfs.Clear();
            GroupShelf golfGroupShelfs = system.CreateGroupShelf();
            golfGroupShelfs.LeftName = "GOLF";
            golfGroupShelfs.RightName = "GOLF";
            // Tier one is a base shelf at 0 with a support shelf at 38; tier two repeats the pair
            // at 48 and 82.
            golfGroupShelfs.AddShelf(new Shelf()
            {
                ShelfType = "BKGolfBaseShelf",
                Position = 0
            });
            golfGroupShelfs.AddShelf(new Shelf()
            {
                ShelfType = "BKGolfSupportShelf",
                Position = 38f
            });
            if (tiers > 1)
            {
                golfGroupShelfs.AddShelf(new Shelf()
                {
                    ShelfType = "BKGolfBaseShelf",
                    Position = 48f
                });
                golfGroupShelfs.AddShelf(new Shelf()
                {
                    ShelfType = "BKGolfSupportShelf",
                    Position = 82f
                });
            }

            foreach (Section section in system.GetAllSections())
            {
                section.GroupShelfID = golfGroupShelfs.ID;
            }
        }
    }
}
