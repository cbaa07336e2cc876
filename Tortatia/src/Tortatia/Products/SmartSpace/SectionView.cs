/*
 * Editor view over a group of sections that share shelving height, shelf support and cabinet door
 * settings. The constructor creates the CustomView fields, puts the left and right door views
 * under the Doors view, and loads values from the first section. CreateControl lays out four-cell
 * rows in one "General" tab, adding door rows only when client access and the shelving's "Doors"
 * option allow. Save writes the edited values back into every section. Choices come from the
 * shelving of the first section's carriage system.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.Products.BulkRak;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.SmartSpace
{
    public class SectionView : View
    {
        /// <summary>
        /// The list is held by reference. Load reads only the first section while Save writes to
        /// all of them.
        /// </summary>
        protected readonly List<Section> Sections;

        public CustomView<ShelfSupportOption> ShelfSupport;
        public CustomView<float> ShelvingHeight;
        public CustomView<bool> Doors;
        public CustomView<bool> LeftDoors;
        public CustomView<bool> RightDoors;

        /// <summary>
        /// Needs at least one section, because Load reaches GetShelvingHeightChoices, which indexes
        /// Sections[0].
        /// </summary>
        public SectionView(List<Section> sections)
        {
            Sections = sections;
            ShelvingHeight = new CustomView<float>();
            ShelfSupport = new CustomView<ShelfSupportOption>();
            Doors = new CustomView<bool>();
            LeftDoors = new CustomView<bool>();
            RightDoors = new CustomView<bool>();

            LeftDoors.SetParent(Doors);
            RightDoors.SetParent(Doors);
            Load();
        }

        private BaseSystem GetSystem()
        {
            // Returns null when the list is empty or the first section has no carriage.
            return Sections.FirstOrDefault()?.Carriage?.System;
        }

        private AbstractShelving GetShelving()
        {
            return GetSystem()?.Shelving();
        }

        /// <summary>
        /// The Create* calls must run before their Label and Control are placed in rows. Each row
        /// is checkbox, label, control and an empty cell.
        /// </summary>
        public override Control CreateControl()
        {
            AbstractShelving shelving = GetShelving();

            TabView tabControl = new TabView();
            TableLayout tableLayoutGeneral = new TableLayout();

            ShelvingHeight.CreateComboBox("Height");
            ShelfSupport.CreateComboBox("Shelf Support");
            Doors.CreateCheckBox("Doors");
            LeftDoors.CreateCheckBox("Left Doors");
            RightDoors.CreateCheckBox("Right Doors");

            var contentGeneral = new ListOfList<Control>
            {
                new Control[]
                {
                    ShelvingHeight.CustomCheckBox,
                    ShelvingHeight.Label,
                    ShelvingHeight.Control,
                    null,
                },
                new Control[]
                {
                    ShelfSupport.CustomCheckBox,
                    ShelfSupport.Label,
                    ShelfSupport.Control,
                    null,
                },
            };

            // Comparing with true treats a null shelving as having no doors. Side doors are
            // offered only inside the doors branch.
            if (MoClientAccess.HasSmartSpaceDoors() && shelving?.HasOption("Doors") == true)
            {
                AddCustomView(contentGeneral, Doors);

                if (MoClientAccess.HasSideDoors())
                {
                    AddCustomView(contentGeneral, LeftDoors);
                    AddCustomView(contentGeneral, RightDoors);
                }
            }

            // Ends the table with a one-cell row holding null.
            contentGeneral.Add(new Control[1]);
            tableLayoutGeneral.SetContent(contentGeneral);
            tabControl.AddPage("General", tableLayoutGeneral);
            return tabControl;
        }

        private void AddCustomView<T>(ListOfList<Control> controls, CustomView<T> customView)
        {
            controls.Add(customView.CustomCheckBox,
                         customView.Label,
                         customView.Control,
                         null);
        }

        public IList<IChoice> GetShelfSupportChoices()
        {
            // Gives null when there is no first section or carriage, or when the shelving or its
            // option list is null.
            return Sections.FirstOrDefault()?.Carriage?.System.Shelving()?.GetAvailableShelfSupportOption()?.Select(CreateShelfSupportChoice).ToList();
        }

        public IList<IChoice> GetShelvingHeightChoices()
        {
            return Choices.GetMeasureChoices(Sections[0].Carriage.System.Shelving().GetAvailableHeights());
        }

        /// <summary>
        /// Choices are set before values are loaded. The loop breaks after the first section, so
        /// only that section's values fill the view.
        /// </summary>
        public void Load()
        {
            ShelvingHeight.SetChoices(GetShelvingHeightChoices());
            ShelfSupport.SetChoices(GetShelfSupportChoices());

            foreach (Section section in Sections)
            {
                ShelvingHeight.Load(section.ShelvingHeight.Custom, section.ShelvingHeight.Value, section.ShelvingHeight.GetParentValue());
                ShelfSupport.Load(section.ShelfSupportOption.Custom, section.ShelfSupportOption.Value, section.ShelfSupportOption.GetParentValue());
                Doors.Load(section.CabinetDoors);
                LeftDoors.Load(section.LeftCabinetDoors);
                RightDoors.Load(section.RightCabinetDoors);
                break;
            }
        }

        /// <summary>
        /// Each section receives the same values, so editing the view changes the whole group
        /// together.
        /// </summary>
        public void Save()
        {
            foreach (Section section in Sections)
            {
                section.ShelvingHeight.Custom = ShelvingHeight.Custom.Value;
                section.ShelvingHeight.Value = ShelvingHeight.Data.Value;
                section.ShelfSupportOption.Custom = ShelfSupport.Custom.Value;
                section.ShelfSupportOption.Value = ShelfSupport.Data.Value;
                Doors.Save(section.CabinetDoors);
                LeftDoors.Save(section.LeftCabinetDoors);
                RightDoors.Save(section.RightCabinetDoors);
            }
        }

        private static IChoice CreateShelfSupportChoice(ShelfSupportOption shelfSupportOption)
        {
            // The choice image is fetched from PackageManager using the option's image link.
            System.Drawing.Image image = PackageManager.Instance.GetImage(shelfSupportOption.GetImageLink());
            return new Choice(shelfSupportOption, shelfSupportOption.Name, image);
        }
    }
}
