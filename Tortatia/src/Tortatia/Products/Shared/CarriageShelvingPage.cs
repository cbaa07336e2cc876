/*
 * Builds the shelving options page. It first prepares a default shelf property for the
 * shelf-support control and ties the carriage's shelf-support and length values to its system. It
 * then stacks the controls vertically: shelf support and canopy top only when the shelving lacks
 * the "SectionShelving" option, and the no-shelving control only when the system offers it.
 * Length, height, depth and kick strip are always added, in that order.
 */
using Utils.Windows;
using Control = Utils.Windows.Control;
using Tortatia.MoSystems.Stationary;

namespace Tortatia.Products.Shared
{
    public class CarriageShelvingPage
    {
        public static Control Create(CarriageProperty carriageProperty)
        {
            // Relies on the carriage's system being a GenericSystem, whose default group shelf and
            // no-shelving check are used below.
            var system = carriageProperty.Carriage.System as GenericSystem;
            // A new shelf of the system's default type is paired with the default group shelf to
            // give the shelf-support control a shelf to work on.
            var shelfProperty = new ShelfProperty(system, system.GetDefaultGroupShelf(), Shelf.NewShelf(carriageProperty.Carriage.System.DefaultOption.ShelfType));

            // System links are set on both value and reel value before any control is created, so
            // the support and length controls start from the right system.
            carriageProperty.Carriage.ShelfSupportOption.Value.SetSystem(carriageProperty.Carriage.System);
            carriageProperty.Carriage.ShelfSupportOption.ReelValue.SetSystem(carriageProperty.Carriage.System);

            carriageProperty.Carriage.CarriageLength.Value.SetSystem(carriageProperty.Carriage.System);
            carriageProperty.Carriage.CarriageLength.ReelValue.SetSystem(carriageProperty.Carriage.System);

            var carriageRootLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            {
                if (!carriageProperty.Carriage.Shelving().HasOption("SectionShelving"))
                {
                    carriageRootLayout.Add(ShelfSupportControl.Create(carriageProperty.ShelfSupportOption, shelfProperty).CreateLayout());
                }

                // The length control receives the whole CarriageProperty rather than a single
                // wrapper.
                carriageRootLayout.Add(CarriageLengthControl.Create(carriageProperty).CreateLayout());

                carriageRootLayout.Add(CustomOptionControlFactory.CreateCustomComboBox("Height", carriageProperty.ShelvingHeight).CreateLayout());
                carriageRootLayout.Add(CustomOptionControlFactory.CreateCustomComboBox("Shelf Depth", carriageProperty.ShelfDepth).CreateLayout());

                if (!carriageProperty.Carriage.Shelving().HasOption("SectionShelving"))
                {
                    carriageRootLayout.Add(CustomOptionControlFactory.CreateCustomComboBox("Canopy Top", carriageProperty.CanopyTopType).CreateLayout());
                }

                if (system.HasNoShelvingOption())
                {
                    carriageRootLayout.Add(NoShelvingOptionControl.Create(carriageProperty.NoShelvingOption).CreateLayout());
                }

                carriageRootLayout.Add(KickStripControl.Create(carriageProperty.KickStripOption).CreateLayout());
            }

            return carriageRootLayout;
        }
    }
}
