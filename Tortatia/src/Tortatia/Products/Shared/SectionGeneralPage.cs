/*
 * Builds a vertical property form for one section from a SectionProperty. The SectionShelving
 * option switches between two layouts. With it, the form has left and right shelving selectors.
 * Without it, the form has shelf support, full back and canopy top controls. Height, close back,
 * door and kick strip controls are added in both cases; side doors depend on the client and
 * visibility depends on the system's shelving options.
 */
using Utils.Windows;
using Tortatia.MoSystems.Stationary;

namespace Tortatia.Products.Shared
{
    public class SectionGeneralPage
    {
        /// <summary>
        /// The temporary ShelfProperty uses a new shelf of the system's default type and only feeds
        /// the shelf support control. Both the value and ReelValue of the shelf support option are
        /// bound to the carriage's system before any control reads them.
        /// </summary>
        public static Control Create(SectionProperty sectionProperty)
        {
            ShelfProperty shelfProperty = new ShelfProperty(sectionProperty.Section.GetSystem(), sectionProperty.Section.GetGroupShelf(), 
                Shelf.NewShelf(sectionProperty.Section.GetSystem().DefaultOption.ShelfType));

            sectionProperty.Section.ShelfSupportOption.Value.SetSystem(sectionProperty.Section.Carriage.System);
            sectionProperty.Section.ShelfSupportOption.ReelValue.SetSystem(sectionProperty.Section.Carriage.System);

            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            
            // This check and the three negated ones below split the form into two exclusive sets
            // of controls.
            if (sectionProperty.Section.Carriage.Shelving().HasOption("SectionShelving"))
            {
                layout.Add(ShelvingOptionControl.Create("Shelving Option Left", sectionProperty.Section.Carriage.System, 
                    sectionProperty.ShelvingOption).CreateLayout());
                
                layout.Add(ShelvingOptionControl.Create("Shelving Option Right", sectionProperty.Section.Carriage.System, 
                    sectionProperty.ShelvingOptionRight).CreateLayout());
            }

            if (!sectionProperty.Section.Carriage.Shelving().HasOption("SectionShelving"))
            {
                layout.Add(ShelfSupportControl.Create(sectionProperty.ShelfSupportOption, shelfProperty).
                    CreateLayout());
            }

            layout.Add(HeightControl.Create(sectionProperty.Section.Carriage.System,
                sectionProperty.ShelvingHeight).CreateLayout());

            if (!sectionProperty.Section.Carriage.Shelving().HasOption("SectionShelving"))
            {
                layout.Add(CustomOptionControlFactory.CreateCustomBoolean("Full Back", sectionProperty.FullBack).
                    CreateLayout());
            }

            // The close back control is always added but may be hidden below. Keeping a reference
            // lets its visibility be set after the door controls are in place.
            Control closedBackControl = CustomOptionControlFactory.CreateCustomBoolean("Close Back", sectionProperty.CloseBack).
                CreateLayout();

            layout.Add(closedBackControl);

            if (!sectionProperty.Section.Carriage.Shelving().HasOption("SectionShelving"))
            {
                layout.Add(CustomOptionControlFactory.CreateCustomComboBox<CanopyTop.TypeEnum>("Canopy Top", sectionProperty.CanopyTopType).CreateLayout());
            }

            layout.Add(CreateDoorControl(sectionProperty, "Doors", sectionProperty.CabinetDoors));

            // Left and right door controls are only offered when the client access reports side
            // doors.
            if (MoClient.MoClientAccess.HasSideDoors())
            {
                layout.Add(CreateDoorControl(sectionProperty, "Left Door", sectionProperty.LeftCabinetDoors));
                layout.Add(CreateDoorControl(sectionProperty, "Right Door", sectionProperty.RightCabinetDoors));
            }

            closedBackControl.Visible = sectionProperty.Section.GetSystem().Shelving().HasOption("ClosedBack");

            layout.Add(KickStripControl.Create(sectionProperty.KickStripOption).
                CreateLayout());
            return layout;
        }

        /// <summary>
        /// The whole door control is hidden when the shelving lacks a "Doors" option. Its custom
        /// part is shown only when the system allows per-section door customization, so the main
        /// value can be visible while the custom toggle is not.
        /// </summary>
        private static Control CreateDoorControl(SectionProperty sectionProperty, string title, Utils.Data.CustomOptionProperty<bool> cabinetDoors)
        {
            var system = sectionProperty.Section.GetSystem();
            var hasDoorsOption = system.Shelving().HasOption("Doors");
            var canCustomizeSectionDoors = system.CanCustomizeSectionDoors();
            var labeledControl = CustomOptionControlFactory.CreateCustomBoolean(title, cabinetDoors);
            Control layout = labeledControl.CreateLayout();
            layout.Visible = hasDoorsOption;
            labeledControl.Custom.Visible = canCustomizeSectionDoors;
            return layout;
        }
    }
}
