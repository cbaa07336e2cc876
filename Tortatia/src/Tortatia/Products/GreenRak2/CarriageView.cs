/*
 * Builds a one-tab editor for shelf depth and the left and right bumpers, and it edits a group of
 * carriages at once. The constructor creates the three combo-box fields and calls Load, which
 * fills their choices and shows the first carriage's values. Save writes each field back to every
 * carriage in the list, so one edit applies to all of them.
 */
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Foundation;
using Foundation.Windows;
using static Tortatia.Products.Shared.Choices;

namespace Tortatia.Products.GreenRak2
{
    public class CarriageView : View
    {
        private List<Carriage> Carriages { get; }
        private CustomView<float> ShelfDepth { get; }
        private CustomView<float> BumperLeft { get; }
        private CustomView<float> BumperRight { get; }

        public CarriageView(List<Carriage> carriages)
        {
            Carriages = carriages;
            ShelfDepth = new CustomView<float>();
            ShelfDepth.CreateComboBox("Shelf Depth");
            BumperLeft = new CustomView<float>();
            BumperLeft.CreateComboBox("Bumper Left");
            BumperRight = new CustomView<float>();
            BumperRight.CreateComboBox("Bumper Right");
            Load();
        }

        public override Control CreateControl()
        {
            TabView TabView = new TabView();
            TableLayout TableLayoutCarriage = new TableLayout();
            // Each row holds a checkbox, a label, a control and an empty cell; the last row is a
            // single empty cell.
            TableLayoutCarriage.SetContent(
                new ListOfList<Control>()
                {
                    new Control[] { ShelfDepth.CustomCheckBox, ShelfDepth.Label, ShelfDepth.Control, null },
                    new Control[] { BumperLeft.CustomCheckBox, BumperLeft.Label, BumperLeft.Control, null },
                    new Control[] { BumperRight.CustomCheckBox, BumperRight.Label, BumperRight.Control, null },
                    new Control[1],
                });
            TabView.AddPage("General", TableLayoutCarriage);
            return TabView;
        }

        public void Save()
        {
            foreach (Carriage carriage in Carriages)
            {
                ShelfDepth.Save(carriage.ShelfDepth);
                BumperLeft.Save(carriage.BumperLeft);
                BumperRight.Save(carriage.BumperRight);
            }
        }

        /// <summary>
        /// Reads depths only from the first carriage's shelving, so an empty carriage list fails
        /// here.
        /// </summary>
        private IList<IChoice> GetShelfDepthChoices()
        {
            return GetMeasureChoices(Carriages[0].System.Shelving().GetAvailableDepths());
        }

        private void Load()
        {
            ShelfDepth.SetChoices(GetShelfDepthChoices());
            // Both bumpers offer only the dimensions 0 and 1.
            BumperLeft.SetChoices(Choice.CreateDimensions(new float[] { 0, 1 }));
            BumperRight.SetChoices(Choice.CreateDimensions(new float[] { 0, 1 }));
            foreach (Carriage carriage in Carriages)
            {
                ShelfDepth.Load(carriage.ShelfDepth);
                BumperLeft.Load(carriage.BumperLeft);
                BumperRight.Load(carriage.BumperRight);
                // The break stops after the first carriage, so the fields show its values alone.
                break;
            }
        }
    }
}
