/*
 * Builds the QuadraL properties dialog over a clone of the system, so every control binds to a
 * QuadraLSystemProperty that wraps the clone. Create returns a notebook with a General page and an
 * Options page, and the Options page holds a nested notebook of System and Shelf pages. The
 * General page lays out shelving, height, tiers and shelf type, then a table of four section rows:
 * fixed, two mobile and floor. Rules then tie the choices and visibility of the other rows to the
 * shelving value and to the fixed row's section count, recomputing whenever either changes.
 */
using Foundation;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;
using Utils;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLControl : GenericSystemControl
    {
        /// <summary>
        /// Holds the cloned system; the `as` cast leaves it null if the clone is not a
        /// QuadraLSystem.
        /// </summary>
        private readonly QuadraLSystem CurrentSystem;
        private readonly QuadraLSystemProperty SystemProperty;

        /// <summary>
        /// Edits a clone of the system, so changes stay on the clone.
        /// </summary>
        public QuadraLControl(CoreSystem system) : base(system)
        {
            SetTitle(Globalization.GetText("QuadraL Properties"));

            CurrentSystem = CloneSystem as QuadraLSystem;
            // Every page binds to this one property object, and handing it to the base class as
            // CurrentProperty shares that same instance.
            SystemProperty = new QuadraLSystemProperty(CurrentSystem);
            CurrentProperty = SystemProperty;
        }

        public override Control Create()
        {
            Notebook Notebook = Factory.Current.CreateNotebook();
            Notebook.AddPage(new Page("General", CreateGeneralPage()));
            Notebook.AddPage(new Page("Options", CreateOptionsPage()));
            return Notebook;
        }

        protected Control CreateGeneralPage()
        {
            FlowLayout Layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);

            // Labeled controls are collected first and turned into a single table afterwards.
            LabeledControlCollection Controls = new LabeledControlCollection();
            Controls.AddLabeled("Shelving",
                ShelvingControl.Create(CurrentSystem, SystemProperty.Shelving));
            Controls.Add(HeightControl.CreateLabeled(CurrentSystem, SystemProperty.Height));
            Controls.Add(TiersControl.CreateLabeled(CurrentSystem, SystemProperty.Tiers));
            Controls.Add(ShelfTypesControl.CreateLabeled(CurrentSystem, SystemProperty.ShelfType));

            Layout.Add(Controls.CreateTable());

            // A grid 13 by 5; row 0 holds the headers, rows 1 to 4 hold the section controls.
            TableLayout Table = Factory.Current.CreateTableLayout(13, 5);
            Table.Add(Factory.Current.CreateLabel("Depth"), 1, 0);
            Table.Add(Factory.Current.CreateLabel("Sections"), 2, 0);
            // AddRow starts each row's parts at column 0, so each section control's second and
            // third parts line up under the Depth and Sections headers in columns 1 and 2.
            AddRow(Table, 1,
                new QuadraLSectionsControl(CurrentSystem, "Fixed Row :", SystemProperty.SectionsFixed,
                    false, true));
            AddRow(Table, 2, new QuadraLSectionsControl(CurrentSystem, "Mobile Row #1 :",
                SystemProperty.SectionsMobileA, false, true));
            AddRow(Table, 3, new QuadraLSectionsControl(CurrentSystem, "Mobile Row #2 :",
                SystemProperty.SectionsMobileB, true, true));
            AddRow(Table, 4,
                new QuadraLSectionsControl(CurrentSystem, "Floor :", SystemProperty.SectionsFloor,
                    true, false));

            // Rules are wired after the section controls exist, because Update changes their
            // visibility and choices.
            InitializeRules();
            Layout.Add(Table);
            return Layout;
        }

        protected Control CreateOptionsPage()
        {
            Notebook Notebook = Factory.Current.CreateNotebook();
            Notebook.AddPage(new Page("System", CreateOptionsSystemPage()));
            Notebook.AddPage(new Page("Shelf", CreateOptionsShelfPage()));
            return Notebook;
        }

        protected Control CreateOptionsShelfPage()
        {
            // The shelf options page works on a ShelfProperty built around the same system
            // property, so its edits land on the clone too.
            return ShelfOptionControl.Create(new ShelfProperty(SystemProperty));
        }

        protected Control CreateOptionsSystemPage()
        {
            LabeledControlCollection LabeledControls = new LabeledControlCollection();
            FlowLayout Layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);

            // Each combo box is bound directly to its system property, so a selection updates that
            // property with no extra handler here.
            LabeledControls.Add(LabeledControlFactory.CreateLabledComboBox("Doors", SystemProperty.Doors));
            LabeledControls.Add(LabeledControlFactory.CreateLabledComboBox("Rails/Floor", SystemProperty.Rails));
            LabeledControls.Add(LabeledControlFactory.CreateLabledComboBox("Color", SystemProperty.Color));

            LabeledControls.Add(null,
                Factory.Current.CreateCheckBox("Floor Lock With Key", SystemProperty.FloorLock));
            Layout.Add(LabeledControls.CreateTable());

            // The four panel check boxes are grouped in their own box below the labeled table.
            GroupBox Box = Factory.Current.CreateGroupBox("SmartShelf Panels");
            FlowLayout Lay = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            Lay.Add(Factory.Current.CreateCheckBox("Fixed Lateral Panel", SystemProperty.PanelFixedLateral));
            Lay.Add(Factory.Current.CreateCheckBox("Fixed Back Panel", SystemProperty.PanelFixedBack));
            Lay.Add(Factory.Current.CreateCheckBox("Mobile Lateral Panel",
                SystemProperty.PanelMobileLateral));
            Lay.Add(Factory.Current.CreateCheckBox("Mobile Back Panel", SystemProperty.PanelMobileBack));
            Box.Add(Lay);
            Layout.Add(Box);

            return Layout;
        }

        /// <summary>
        /// Places each of the control's parts in its own column, left to right, in the given table
        /// row.
        /// </summary>
        private static void AddRow(TableLayout table, int row, QuadraLSectionsControl sectionsControl)
        {
            // One column per part, so a control's parts fill consecutive columns of the given row.
            int columnIndex = 0;
            foreach (var control in sectionsControl.Controls)
            {
                table.Add(control, columnIndex, row);
                columnIndex++;
            }
        }

        #region Private

        private void InitializeRules()
        {
            // Update runs once right away so the initial choices match the current values;
            // afterwards only changes to shelving or to the fixed section count recompute them,
            // and no other property triggers it.
            Update();
            SystemProperty.Shelving.Changed += (a) => { Update(); };
            SystemProperty.SectionsFixed.Count.Changed += (a) => { Update(); };
        }

        /// <summary>
        /// The floor count is always fixed to the fixed count, and mobile rows range from 1 to
        /// count - 1. With 4 fixed sections, mobile rows allow 1 to 3 and the floor allows 4.
        /// </summary>
        private void Update()
        {
            // The fixed count drives every range below; with 5 fixed sections, both mobile rows
            // offer 1 to 4 and the floor offers exactly 5.
            int count = SystemProperty.SectionsFixed.Count.Value;

            // Shelving is compared as a string, so only the exact value "CabinetStyle" takes this
            // branch.
            if (SystemProperty.Shelving.Value == "CabinetStyle")
            {
                SystemProperty.SectionsMobileB.Visible.Value = true;
                // The floor row is hidden only in cabinet style; mobile row #2 is visible in both
                // cases.
                SystemProperty.SectionsFloor.Visible.Value = false;
                UpdateMobile(SystemProperty.SectionsMobileA, 1, count - 1);
                UpdateMobile(SystemProperty.SectionsMobileB, 1, count - 1);
                // The floor keeps its fixed-count range even while hidden, so its value stays
                // consistent if the shelving changes back.
                UpdateMobile(SystemProperty.SectionsFloor, count, count);
            }
            else
            {
                SystemProperty.SectionsMobileB.Visible.Value = true;
                SystemProperty.SectionsFloor.Visible.Value = true;
                UpdateMobile(SystemProperty.SectionsMobileA, 1, count - 1);
                UpdateMobile(SystemProperty.SectionsMobileB, 1, count - 1);
                UpdateMobile(SystemProperty.SectionsFloor, count, count);
            }

            // Both groups whose visibility was just set are refreshed here; mobile row #1 has only
            // its choices changed and is not refreshed.
            SystemProperty.SectionsMobileB.Update();
            SystemProperty.SectionsFloor.Update();
        }

        private void UpdateMobile(QuadraLSectionsProperty section, int min, int max)
        {
            // Replaces the choice list with the integers from min to max.
            section.Count.SetChoices(DataFactory.RangeInteger(min, max));
        }

        #endregion
    }
}
