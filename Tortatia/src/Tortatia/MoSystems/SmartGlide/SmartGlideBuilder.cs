/*
 * Turns a SmartGlideSystem's settings into its rows, carriages and sections. Build sizes the row
 * list to two rows, or three when MobileB is set. It fills row 0 as the fixed row and rows 1 and 2
 * as mobile rows from their section settings. It then applies the cabinet-door choice and finally
 * asks the system to position and size its carriages. The fixed row is filled first because each
 * mobile row places its width annotation relative to the offset that the fixed-row pass has just
 * set.
 */
using System;
using System.Linq;
using Tortatia.Products.Shared;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideBuilder
    {
        /// <summary>
        /// The system being built; rows, section settings, door choice and panel options are all
        /// read from it, and the new rows are written back into its row manager.
        /// </summary>
        private readonly SmartGlideSystem System;

        public SmartGlideBuilder(SmartGlideSystem system)
        {
            System = system;
        }

        public void Build()
        {
            // Create Rows
            System.ManagerRows.Rows.SetSize(System.MobileB ? 3 : 2);
            // Create Fixed Row
            AddCarriage(System.ManagerRows.GetRow(0), System.SectionsFixed, false);

            // Create Mobile Row #A
            AddCarriage(System.ManagerRows.GetRow(1), System.SectionsMobileA, true);
            // Create Mobile Row #B, If is Used
            if (System.MobileB)
                AddCarriage(System.ManagerRows.GetRow(2), System.SectionsMobileB, true);
            // Set Cabinet Doors
            switch (System.Doors)
            {
                // None resets every section in every row to its default door value.
                case SmartGlideSystem.SmartGlideDoorsEnum.None: UninstallAllDoors(); break;
                // Front clears all doors, then puts doors on every section of the last row and on
                // the last section of the first carriage of the first row.
                case SmartGlideSystem.SmartGlideDoorsEnum.Front:
                    UninstallAllDoors();
                    InstallDoors(System.ManagerRows.Rows.Last);
                    System.ManagerRows.Rows.First.Carriages.First.Sections.Last.CabinetDoors.SetCustomValue(true);
                    break;
                // All sets doors on every section of every row, so no reset is needed first.
                case SmartGlideSystem.SmartGlideDoorsEnum.All:
                    foreach (Row row in System.ManagerRows.Rows)
                        InstallDoors(row);
                    break;
            }

            // Adjsut Position && Dimension
            System.ConfigCarriageDimensionPosition();
        }
        /// <summary>
        /// Factory shorthand for the constructor; call Build on the result to do the work.
        /// </summary>
        public static SmartGlideBuilder Create(SmartGlideSystem system)
        {
            return new SmartGlideBuilder(system);
        }
        // Private Methods....

        /// <summary>
        /// If Carriage is Becessary Create
        /// </summary>
        /// <param name="smartGlideSecions"></param>
        private void AddCarriage(Row row, SmartGlideSections smartGlideSecions, bool isMobile)
        {
            // A missing row is replaced by a new row holding one SFF carriage, and that row is
            // registered with the row manager before it is configured.
            if (row == null)
            {
                row = Row.CreateFromCarriage(Carriage.Create(RowTypeEnum.SFF));

                System.ManagerRows.AddRow(row);
            }

            // The row's width dimension annotation; its Y offset is overwritten for each carriage,
            // so with several carriages the last one decides where it sits.
            Dimension2D Width = AnnotationsCommand.GetRowAnnotation(row).DimWidth;

            // Config each Carriage Found
            foreach (Carriage carriage in row.Carriages)
            {
                carriage.SetParent(System);

                carriage.IsDoubleFace = false;
                carriage.IsMobile = isMobile;

                carriage.ShelfDepth.SetCustomValue(smartGlideSecions.Depth);

                // Config Sections
                ConfigCarriageSections(carriage, smartGlideSecions);

                carriage.ShelfDepth.SetCustomValue(smartGlideSecions.Depth);
                carriage.IsDoubleFace = false;
                
                // Temporal...
                carriage.ShelfSupportOption.Value.FullDepth = false;
                carriage.ShelfSupportOption.Value.Gauge = 18;
                carriage.ShelfSupportOption.Value.SupportType = ShelfSupport.SupportType.HOOKED;

                // Configure runs after depth, sections and shelf-support options are set, so it
                // works from the final values.
                carriage.Configure();

                // A fixed row's width label goes 30 below the negated carriage height, e.g. height
                // 84 gives offset -114.
                if (!carriage.IsMobile)
                    Width.PtOffset.Y = -carriage.GetHeight() - 30;
                else
                {
                    // A mobile row's label follows the fixed row's: fixed offset plus aisle length
                    // minus distance plus 1, e.g. -114 + 40 - 10 + 1 = -83.
                    carriage.SectionOffset = 0.5f;
                    Row FixeRow = System.ManagerRows.GetRows(RowFilterEnum.FIXE).First;
                    Width.PtOffset.Y = (AnnotationsCommand.GetRowAnnotation(FixeRow).DimWidth.PtOffset.Y + System.GetLengthAisle()) - System.GetDistance() + 1;
                }
            }
        }
        /// <summary>
        /// Brings the carriage's section count to the target by adding the absolute difference and
        /// then setting the list size to the target count. For example, with 3 existing and 5
        /// wanted it adds 2, and with 5 existing and 3 wanted it adds 2 and then sizes the list to
        /// 3. Each section then takes the height stored at its own position.
        /// </summary>
        private void ConfigCarriageSections(Carriage carriage, SmartGlideSections smartGlideSections)
        {
            carriage.AddSections(global::System.Math.Abs(smartGlideSections.Sections.Count - carriage.Sections.Count), 0);
            carriage.Sections.SetSize(smartGlideSections.Sections.Count);

            // Config each Section Found
            foreach (Section section in carriage.Sections)
            {
                // Config Height
                section.Height = smartGlideSections.Sections[carriage.Sections.IndexOf(section)];

                // Config Backpanel
                if (System.SmartGlideShelving() == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
                {
                    // Back panels are set only for SmartShelf shelving; mobile carriages take
                    // MobileBackPanel and the fixed carriage takes FixedBackPanel.
                    if (carriage.IsMobile)
                        section.FullBack.SetCustomValue(System.MobileBackPanel);
                    if (!carriage.IsMobile)
                        section.FullBack.SetCustomValue(System.FixedBackPanel);
                }
            }
        }
        /// <summary>
        /// Marks every section of every carriage in the given row as having cabinet doors.
        /// </summary>
        private void InstallDoors(Row row)
        {
            foreach (Carriage carriage in row.Carriages)
            {
                foreach (Section section in carriage.Sections)
                    section.CabinetDoors.SetCustomValue(true);
            }
        }
        /// <summary>
        /// Resets the door value of every section in all rows to its default.
        /// </summary>
        private void UninstallAllDoors()
        {
            foreach (Row row in System.ManagerRows.Rows)
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    foreach (Section section in carriage.Sections)
                        section.CabinetDoors.SetDefaultValue();
                }
            }
        }

    }
}
