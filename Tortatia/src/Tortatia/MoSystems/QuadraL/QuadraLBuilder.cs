/*
 * Builds a QuadraL layout from the system's settings. It sizes the row list to two rows, or three
 * when MobileB is on, and fills each row's carriages from the fixed or mobile section settings. It
 * then sets cabinet doors according to the Doors option and lastly lets the system place carriage
 * dimensions. Build sets up row 0 before the mobile rows, which place their width dimension
 * relative to the first row the manager filters as fixed.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLBuilder
    {
        #region Builder

        public QuadraLBuilder(QuadraLSystem System)
        {
            this.System = System;
        }

        public void Build()
        {
            System.ManagerRows.Rows.SetSize(System.MobileB ? 3 : 2);
            // Row 0 is the fixed carriage and row 1 is mobile A. Row 2 (mobile B) is filled only
            // when MobileB is set.
            AddCarriage(System.ManagerRows.GetRow(0), System.SectionsFixed, false);
            AddCarriage(System.ManagerRows.GetRow(1), System.SectionsMobileA, true);
            if (System.MobileB)
                AddCarriage(System.ManagerRows.GetRow(2), System.SectionsMobileB, true);

            // None and Front first reset every section's doors to their default. All skips the
            // reset because it then sets doors on every section anyway.
            switch (System.Doors)
            {
                case QuadraLSystem.QuadraLDoorsEnum.None:
                    UninstallAllDoors();
                    break;
                case QuadraLSystem.QuadraLDoorsEnum.Front:
                    UninstallAllDoors();
                    // Rows.Last is the mobile B row when MobileB is set, otherwise the mobile A
                    // row.
                    InstallDoors(System.ManagerRows.Rows.Last);
                    // Front also gives the last section of the first carriage in the first row a
                    // door.
                    System.ManagerRows.Rows.First.Carriages.First.Sections.Last.CabinetDoors.SetCustomValue(true);
                    break;
                case QuadraLSystem.QuadraLDoorsEnum.All:
                    foreach (Row Row in System.ManagerRows.Rows)
                        InstallDoors(Row);
                    break;
            }

            // This runs last so it sees the final rows, carriages and sections.
            System.ConfigCarriageDimensionPosition();
        }

        #endregion

        #region CreateInstance

        public static QuadraLBuilder Create(QuadraLSystem aSystem)
        {
            return new QuadraLBuilder(aSystem);
        }

        #endregion

        #region Members

        private readonly QuadraLSystem System;

        #endregion

        #region Private

        /// <summary>
        /// Configures every carriage in the row as single-faced, fixed or mobile, with the given
        /// depth and sections and hooked 18-gauge partial-depth shelf supports. It then sets the
        /// row's width dimension offset.
        /// </summary>
        private void AddCarriage(Row Row, QuadraLSections QuadraLSections, bool IsMobile)
        {
            // An empty slot gets a new row holding one SFF carriage, added to the manager before
            // it is configured.
            if (Row == null)
            {
                Row = Row.CreateFromCarriage(Carriage.Create(RowTypeEnum.SFF));
                System.ManagerRows.AddRow(Row);
            }

            Dimension2D Dimension = AnnotationsCommand.GetRowAnnotation(Row).DimWidth;
            foreach (Carriage Carriage in Row.Carriages)
            {
                Carriage.SetParent(System);
                Carriage.IsDoubleFace = false;
                Carriage.IsMobile = IsMobile;
                Carriage.ShelfDepth.SetCustomValue(QuadraLSections.Depth);
                ConfigCarriageSections(Carriage, QuadraLSections);
                Carriage.ShelfDepth.SetCustomValue(QuadraLSections.Depth);
                Carriage.IsDoubleFace = false;
                Carriage.ShelfSupportOption.Value.FullDepth = false;
                Carriage.ShelfSupportOption.Value.Gauge = 18;
                Carriage.ShelfSupportOption.Value.SupportType = ShelfSupport.SupportType.HOOKED;
                // Configure runs after all the settings above so it builds from them.
                Carriage.Configure();
                if (!Carriage.IsMobile)
                {
                    // The fixed row's dimension sits 30 below the carriage height. For example, a
                    // height of 80 gives an offset of -110.
                    Dimension.PtOffset.Y = -Carriage.GetHeight() - 30;
                }
                else
                {
                    Carriage.SectionOffset = 0.5f;
                    Row FixeRow = System.ManagerRows.GetRows(RowFilterEnum.FIXE).First;
                    // A mobile row's dimension follows the fixed row's offset, shifted by the
                    // aisle length minus the distance, plus 1. For example, -110 + 36 - 6 + 1
                    // gives -79.
                    Dimension.PtOffset.Y = AnnotationsCommand.GetRowAnnotation(FixeRow).DimWidth.PtOffset.Y +
                                              System.GetLengthAisle() - System.GetDistance() + 1;
                }
            }
        }

        private void ConfigCarriageSections(Carriage Carriage, QuadraLSections QuadraLSections)
        {
            // Adds the absolute difference in section count, then SetSize forces the exact count.
            // For example, 2 existing sections and 4 wanted adds 2, then sizes to 4.
            Carriage.AddSections(global::System.Math.Abs(QuadraLSections.Sections.Count - Carriage.Sections.Count), 0);
            Carriage.Sections.SetSize(QuadraLSections.Sections.Count);

            foreach (Section Section in Carriage.Sections)
            {
                // Heights are taken by position, so section i gets QuadraLSections.Sections[i].
                Section.Height = QuadraLSections.Sections[Carriage.Sections.IndexOf(Section)];
                // Full back panels are set only for SmartShelf shelving, using the mobile or fixed
                // flag that matches the carriage.
                if (System.QuadraLShelving() == QuadraLSystem.QuadraLShelvingEnum.SmartShelf)
                {
                    if (Carriage.IsMobile)
                        Section.FullBack.SetCustomValue(System.MobileBackPanel);
                    if (!Carriage.IsMobile)
                        Section.FullBack.SetCustomValue(System.FixedBackPanel);
                }
            }
        }

        private void InstallDoors(Row Row)
        {
            foreach (Carriage Carriage in Row.Carriages)
            foreach (Section Section in Carriage.Sections)
                Section.CabinetDoors.SetCustomValue(true);
        }

        private void UninstallAllDoors()
        {
            // Resets doors to their default value rather than forcing them off, across every row,
            // carriage and section.
            foreach (Row Row in System.ManagerRows.Rows)
            foreach (Carriage Carriage in Row.Carriages)
            foreach (Section Section in Carriage.Sections)
                Section.CabinetDoors.SetDefaultValue();
        }

        #endregion
    }
}
