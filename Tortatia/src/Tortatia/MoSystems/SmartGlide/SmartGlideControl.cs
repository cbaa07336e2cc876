/*
 * Builds the SmartGlide properties dialog on a clone of the system. The General page holds
 * shelving, height, tiers, shelf type and a table of section settings for the fixed row and two
 * mobile rows. An Options notebook holds system and shelf pages. Edits go to a
 * SmartGlideSystemProperty wrapped around the clone, which is also assigned to the inherited
 * CurrentProperty. The mobile rows' section-count choices are limited to 1 through the fixed count
 * minus 1 and are refreshed when shelving or the fixed count changes.
 */
using Tortatia.Products.Shared;
using Utils.Windows;
using Foundation;
using Utils.Data;
using static Foundation.Globalization;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideControl : GenericSystemControl
    {
        private readonly SmartGlideSystem CurrentSystem;
        private readonly SmartGlideSystemProperty SystemProperty;

        /// <summary>
        /// The property wrapper is made here because every page builder below reads SystemProperty.
        /// </summary>
        public SmartGlideControl(CoreSystem system) : base(system)
        {
            SetTitle(GetText("SmartGlide Properties"));

            // The as-cast yields null when the clone is not a SmartGlideSystem.
            CurrentSystem = CloneSystem as SmartGlideSystem;
            SystemProperty = new SmartGlideSystemProperty(CurrentSystem);

            CurrentProperty = SystemProperty;
        }

        public override Control Create()
        {
            Notebook notebook = Factory.Current.CreateNotebook();
            notebook.AddPage(new Page("General", CreateGeneralPage()));
            notebook.AddPage(new Page("Options", CreateOptionsPage()));
            return notebook;
        }
        /// <summary>
        /// Corrects all three section settings before the base accept runs, so the corrected values
        /// are the ones taken.
        /// </summary>
        public override void Accept()
        {
            SystemProperty.SectionsFixed.Correct();
            SystemProperty.SectionsMobileA.Correct();
            SystemProperty.SectionsMobileB.Correct();
            base.Accept();
        }
        #region General
        protected Control CreateGeneralPage()
        {
            FlowLayout general = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);

            LabeledControlCollection labeledControls = new LabeledControlCollection();
            labeledControls.AddLabeled("Shelving", ShelvingControl.Create(CurrentSystem, SystemProperty.Shelving));
            labeledControls.Add(HeightControl.CreateLabeled(CurrentSystem, SystemProperty.Height));
            labeledControls.Add(TiersControl.CreateLabeled(CurrentSystem, SystemProperty.Tiers));
            labeledControls.Add(ShelfTypesControl.CreateLabeled(CurrentSystem, SystemProperty.ShelfType));

            general.Add(labeledControls.CreateTable());

            #region Implement

            TableLayout table = Factory.Current.CreateTableLayout(13, 5);
            // Row 0 holds column headers; rows 1 to 3 hold the fixed, first mobile and second
            // mobile section controls.
            table.Add(Factory.Current.CreateLabel("Depth"), 1, 0);
            table.Add(Factory.Current.CreateLabel("Sections"), 2, 0);

            SmartGlideSectionsControl fixedSectionsControl = new SmartGlideSectionsControl(CurrentSystem, "Fixed Row :", SystemProperty.SectionsFixed, false, true);
            SmartGlideSectionsControl mobileSectionsControlA = new SmartGlideSectionsControl(CurrentSystem, "Mobile Row #1 :", SystemProperty.SectionsMobileA, false, true);
            SmartGlideSectionsControl mobileSectionsControlB = new SmartGlideSectionsControl(CurrentSystem, "Mobile Row #2 :", SystemProperty.SectionsMobileB, true, true);

            AddRow(table, 1, fixedSectionsControl);
            AddRow(table, 2, mobileSectionsControlA);
            AddRow(table, 3, mobileSectionsControlB);

            // Runs after the section controls exist, so the first Update and the change handlers
            // act on a complete table.
            InitializeRules();

            // End
            general.Add(table);

            return general;

            #endregion
        }
        protected Control CreateOptionsPage()
        {
            Notebook notebook = Factory.Current.CreateNotebook();
            notebook.AddPage(new Page("System", CreateOptionsSystemPage()));
            notebook.AddPage(new Page("Shelf", CreateOptionsShelfPage()));
            return notebook;
        }
        protected Control CreateOptionsShelfPage()
        {
            // Shelf options edit a ShelfProperty built over the same system property.
            return ShelfOptionControl.Create(new ShelfProperty(SystemProperty));
        }
        protected Control CreateOptionsSystemPage()
        {
            LabeledControlCollection optionCollection = new LabeledControlCollection();

            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);

            optionCollection.Add(LabeledControlFactory.CreateLabledComboBox<SmartGlideSystem.SmartGlideRailsEnum>("Rails/Floor", SystemProperty.Rails));
            optionCollection.Add(LabeledControlFactory.CreateLabledComboBox<string>("Color", SystemProperty.Color));
            // The floor-lock check box is added with a null label, so the check box's own text is
            // all that names it.
            optionCollection.Add(null, Factory.Current.CreateCheckBox("Floor Lock With Key", SystemProperty.FloorLock));

            layout.Add(optionCollection.CreateTable());
            return layout;
        }

        /// <summary>
        /// Places each control of the sections control in consecutive columns of the given row,
        /// starting at column 0.
        /// </summary>
        private static void AddRow(TableLayout table, int row, SmartGlideSectionsControl sectionsControl)
        {
            int column = 0;
            foreach (Control control in sectionsControl.Controls)
            {
                table.Add(control, column, row);
                column++;
            }
        }
        private void InitializeRules()
        {
            Update();

            // Only changes to shelving and to the fixed section count refresh the mobile choices;
            // other edits do not.
            SystemProperty.Shelving.Changed += (p) => { Update(); };
            SystemProperty.SectionsFixed.Count.Changed += (p) => { Update(); };
        }

        /// <summary>
        /// Whatever the shelving value, this shows mobile row B and limits both mobile counts to 1
        /// through the fixed count minus 1, e.g. fixed 4 gives choices 1 to 3. Row B's property is
        /// refreshed afterwards.
        /// </summary>
        private void Update()
        {
            int fixedCount = SystemProperty.SectionsFixed.Count.Value;

            if (SystemProperty.Shelving.Value == "CabinetStyle")
            {
                SystemProperty.SectionsMobileB.Visible.Value = true;

                UpdateMobile(SystemProperty.SectionsMobileA, 1, fixedCount - 1);
                UpdateMobile(SystemProperty.SectionsMobileB, 1, fixedCount - 1);
            }
            else
            {
                SystemProperty.SectionsMobileB.Visible.Value = true;

                UpdateMobile(SystemProperty.SectionsMobileA, 1, fixedCount - 1);
                UpdateMobile(SystemProperty.SectionsMobileB, 1, fixedCount - 1);
            }


            SystemProperty.SectionsMobileB.Update();
        }

        private void UpdateMobile(SmartGlideSectionsProperty section, int min, int max)
        {
            section.Count.SetChoices(DataFactory.RangeInteger(min, max));
        }
        #endregion
    }
}
