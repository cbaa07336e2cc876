/*
 * Edit views that let one set of form controls change a whole group of HD16MA rows or carriages at
 * once. Each view reads its starting values from the first item in its list in the constructor,
 * fills its drop-down choices, and builds a single "General" tab on demand through CreateControl.
 * Nothing is written back until the caller invokes Save, which copies the edited values onto every
 * item in the list, so items that differed before editing come out with the same values.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoDesigner.WinForms;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;
using static Tortatia.Products.HD16MA.HD16MASystem;

namespace Tortatia.Products.HD16MA
{
    /// <summary>
    /// Provide a view for changing aisles used in HD16MA.
    /// </summary>
    public class AisleView : View
    {
        private List<Row> Rows { get; }
        private DataView<float> AisleWidth { get; }

        public AisleView(List<Row> rows)
        {
            Rows = rows;
            AisleWidth = new DataView<float> { Title = "Aisle Width" };
            Load();
            InitializeChoices();
        }

        private void Load()
        {
            // With an empty row list the width starts at 0; otherwise the first row's width stands
            // for all rows.
            AisleWidth.Value = Rows.FirstOrDefault()?.Width ?? 0;
        }

        public void Save()
        {
            foreach (var row in Rows)
                row.Width = AisleWidth.Value;
        }

        private void InitializeChoices()
        {
            AisleWidth.SetChoices(Choices.GetMeasureChoices(24, 120, 1));
        }

        public override Control CreateControl()
        {
            var tabView = new TabView();

            var generalLayout = new TableLayout();
            generalLayout.SetContent(new ListOfList<Control>{
                {AisleWidth.CreateLabel(), AisleWidth.CreateComboBox(), null},
                {new Control[0]}});

            tabView.AddPage("General", generalLayout);

            return tabView;
        }
    }

    /// <summary>
    /// Provide a view for changing carriages used in HD16MA.
    /// </summary>
    public class CarriageView : View
    {
        private HD16MASystem CurrentSytem { get; }
        private List<Carriage> Carriages { get; }
        private CustomView<float> RackingDepth { get; }
        private CustomView<float> FlueSpacer { get; }
        private DataView<bool> BackToBack { get; }
        private HD16MAView View { get; }

        public CarriageView(HD16MASystem system, List<Carriage> carriages)
        {
            // A separate HD16MAView over the same system is created and loaded only to supply the
            // racking depth and flue spacer choice lists used in InitializeChoices.
            View = new HD16MAView(system);
            View.Load();
            CurrentSytem = system;
            Carriages = carriages;
            RackingDepth = new CustomView<float>().CreateComboBox("Racking Depth");
            FlueSpacer = new CustomView<float>().CreateComboBox("Flue Spacer");
            BackToBack = new DataView<bool> { Title = "Back to Back" };
            Load();
            InitializeChoices();
        }

        private void Load()
        {
            var carriage = Carriages.FirstOrDefault();
            // With no carriages the controls keep their fresh defaults, and Save later has nothing
            // to write to.
            if (carriage == null)
                return;
            RackingDepth.Load(carriage.ShelfDepth);
            FlueSpacer.Load(carriage.FlueSpacer);
            BackToBack.Value = carriage.IsDoubleFace;
        }

        public void Save()
        {
            foreach (var carriage in Carriages)
            {
                // Racking depth and flue spacer go through each custom view's Save with the
                // carriage's current member passed in, while the double-face flag is assigned
                // directly.
                RackingDepth.Save(carriage.ShelfDepth);
                FlueSpacer.Save(carriage.FlueSpacer);
                carriage.IsDoubleFace = BackToBack.Value;
            }
        }

        private void InitializeChoices()
        {
            RackingDepth.SetChoices(View.GetRackingDepthChoices());
            FlueSpacer.SetChoices(View.GetFlueSpacerChoices());
        }

        public override Control CreateControl()
        {
            var tabView = new TabView();

            var generalLayout = new TableLayout();
            // Each custom row puts its checkbox in front of the label and control; the null first
            // cell in the Back to Back row places that checkbox in the second column, under the
            // labels.
            generalLayout.SetContent(new ListOfList<Control>{
                {RackingDepth.CustomCheckBox, RackingDepth.Label, RackingDepth.Control, null},
                {FlueSpacer.CustomCheckBox, FlueSpacer.Label, FlueSpacer.Control, null},
                {null, BackToBack.CreateCheckBox()},
                {new Control[0]}});

            tabView.AddPage("General", generalLayout);

            return tabView;
        }
    }
}
