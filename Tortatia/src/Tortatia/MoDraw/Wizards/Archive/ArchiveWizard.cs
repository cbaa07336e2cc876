/*
 * Builds mobile archive shelving systems sized to a floor space, and searches a grid of spaces for
 * the smallest box count that meets a request. CreateArchiveSystemFromSpace does the main work. It
 * takes the preset from CreateArchiveSystem, splits the usable length into sections with
 * GetSections, and adds mobile double-faced carriages and an aisle. It then runs
 * InitializeArchiveSystem to put one seven-shelf group on every section. GetBoxesCount and
 * SelectFromBoxesCount both build full systems through that path to read BoxesCount, and Start
 * adds the system made by ArchiveWizardView to the drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tortatia.Objects;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.Telletra;

namespace Tortatia.MoDraw.Wizards.Archive
{

    public static class ArchiveWizard
    {
        /// <summary>
        /// Returns a preset with SmartShelf shelving, QS shelves, back-to-back hooked supports,
        /// boxes as the stored object, a depth of 16, a height of 85, 0.5 bumpers and black
        /// handles; it has no sections or carriages until the caller adds them.
        /// </summary>
        public static TelletraMechanicalSystem CreateArchiveSystem()
        {
            TelletraMechanicalSystem telletra = new TelletraMechanicalSystem()
            {
                IsNew = false,
                NewTelletraCarriage = true
            };
            telletra.SetShelving("SmartShelf");
            telletra.GeneralOption.Tops.Value = true;
            telletra.DefaultOption.ShelfType = "QS";
            telletra.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.BackToBackHooked();
            telletra.StoredObject.Value = StoredObjects.Boxes.Name;
            telletra.SetShelfDepth(16f);
            telletra.SetShelvingHeight(85f);
            telletra.SetBumperSize(0.5f);
            telletra.SetHandleColor(ColorChart.Black);
            return telletra;
        }

        public static TelletraMechanicalSystem CreateArchiveSystemFromSpace(float surfaceWidth, float surfaceLength)
        {
            // One carriage per 33 of width once a 36 aisle is set aside, rounded down; for a width
            // of 360, (360 - 36) / 33 = 9.8, so 9 carriages, while widths from 36 up to 68 give
            // none.
            int numberOfCarriage = (int)Math.Floor((double)((surfaceWidth - 36f) / 33f));
            // Takes 7 and 4 off the length and fills the rest with 39.375 sections; for a length
            // of 240, the 229 left holds 5 sections (196.875) and the 32.125 remainder is dropped.
            // CarriageLength turns the list into the three count and width pairs that SetSections
            // takes.
            CarriageLength length = new CarriageLength(GetSections(surfaceLength -7 -4, new float[] { 39.375f }).ToList());
            TelletraMechanicalSystem telletra = CreateArchiveSystem();
            telletra.SetSections(length.nbSec1, length.Sec1, length.nbSec2, length.Sec2, length.nbSec3, length.Sec3);
            telletra.AddCarriages(numberOfCarriage, new Carriage()
            {
                IsMobile = true,
                IsDoubleFace = true
            });
            // The 36 aisle matches the 36 taken off the width when counting carriages.
            telletra.AddAisle(36f);
            // Runs last, once sections and carriages exist, because it assigns its group shelf to
            // every section GetAllSections returns.
            InitializeArchiveSystem(telletra);
            return telletra;
        }

        public static int GetBoxesCount(float spaceWidth, float spaceLength)
        {
            // Builds and initializes a whole system only to read its box count, then passes it
            // through MathService.FloorInt with a step of 10.
            int count = CreateArchiveSystemFromSpace(spaceWidth, spaceLength).BoxesCount;
            return Utils.Core.MathService.FloorInt(count, 10);
        }

        public static ArchiveWizardChoice SelectFromBoxesCount(int boxesCount)
        {
            List<ArchiveWizardChoice> choices = new List<ArchiveWizardChoice>();
            // The start side is ceiling(sqrt(count / 2)) * 12; for 200 boxes, sqrt(100) = 10 gives
            // 120, so widths start at 156 (36 more for the aisle) and lengths at 120, and each
            // range extends 96 in steps of 12.
            float rawSideLength = Utils.Core.MathService.Ceiling(Utils.Core.MathService.Sqrt((float)boxesCount / 2)) * 12f;
            float widthStart = rawSideLength + 36f;
            float lengthStart = rawSideLength;
            float widthEnd = widthStart + 96f;
            float lengthEnd = lengthStart + 96f;
            foreach (float width in Utils.Core.GenericService.GetFloats(widthStart, widthEnd, 12))
            {
                foreach (float length in Utils.Core.GenericService.GetFloats(lengthStart, lengthEnd, 12))
                {
                    // Each grid point builds a complete system, so the cost grows with the number
                    // of widths times the number of lengths.
                    TelletraMechanicalSystem system = CreateArchiveSystemFromSpace(width, length);
                    choices.Add(new ArchiveWizardChoice()
                    {
                        Width = width,
                        Length = length,
                        BoxesCount = system.BoxesCount
                    });
                }
            }
            // Ascending order makes the loop below return the lowest count at or above the
            // request; List.Sort is unstable, so among equal counts which width and length win is
            // not fixed.
            choices.Sort((x, y) => x.BoxesCount.CompareTo(y.BoxesCount));

            foreach (ArchiveWizardChoice choice in choices)
            {
                if (choice.BoxesCount >= boxesCount)
                {
                    return choice;
                }
            }
            // No point in the scanned grid reached the requested count.
            return null;
        }

        public static void Start()
        {
            ArchiveWizardView view = new ArchiveWizardView();
            view.SetDefaultSize(400, 200);
            // False means the window closed without OK, so nothing is added or redrawn.
            if (!view.ShowDialog())
            {
                return;
            }
            // Placed as not new, so the properties dialog keeps the carriages and archive shelves
            // that hold the boxes count shown.
            MoDrawMain.Instance.AddSystem(view.CreateSystem(), false);
            MoDrawMain.Instance.Redraw();
        }

        /// <summary>
        /// Greedy split: each pass appends the largest value that still fits and subtracts it,
        /// until the remainder is no longer above the smallest value. A remainder exactly equal to
        /// the smallest value stays unfilled, a length at or below it gives an empty list, and an
        /// empty values array makes Min throw.
        /// </summary>
        private static IEnumerable<float> GetSections(float length, float[] values)
        {
            List<float> resultat = new List<float>();
            float remaining = length;
            var descendingList = values.OrderByDescending(x => x);
            float smallest = values.Min();
            // Because remaining exceeds the smallest value, at least that value fits on each pass,
            // so the loop always moves forward.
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

        private static void InitializeArchiveSystem(TelletraMechanicalSystem telletra)
        {
            // Initialize and Configure run before the group shelf is created and attached.
            telletra.Initialize();
            telletra.Configure();

            // Seven QS shelves from 0 to 72 in steps of 12 form one group, named ARCHIVE on both
            // faces.
            GroupShelf archiveGroupShelf = telletra.CreateGroupShelf();
            archiveGroupShelf.LeftName = "ARCHIVE";
            archiveGroupShelf.RightName = "ARCHIVE";
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 0
            });
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 12
            });
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 24
            });
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 36
            });
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 48
            });
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 60
            });
            archiveGroupShelf.AddShelf(new Shelf()
            {
                ShelfType = "QS",
                Position = 72
            });

            foreach (Section section in telletra.GetAllSections())
            {
                // Every section points to this single group, so all sections share the same shelf
                // layout.
                section.GroupShelfID = archiveGroupShelf.ID;
            }
        }
    }
}
