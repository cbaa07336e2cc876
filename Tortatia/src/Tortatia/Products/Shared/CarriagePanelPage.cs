/*
 * Builds the panel options page for a carriage. A vertical root holds a card-holders checkbox
 * above a horizontal row of two groups: a front-panel group with panel, wood and up-front options,
 * and a rear-panel group with panel and wood. Every control is bound to a property from the given
 * CarriageProperty. The card-holders control and the panel row appear only when the carriage's
 * shelving has the "Panels" option, but the root layout is returned either way.
 */
using Tortatia.MoSystems.UpFront;
using Utils.Windows;
using Control = Utils.Windows.Control;

namespace Tortatia.Products.Shared
{
    public class CarriagePanelPage
    {
        public static Control Create(CarriageProperty carriageProperty)
        {
            var carriageRootLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            //card holders
            var cardHoldPanel = CustomOptionControlFactory.CreateCustomBoolean("Card Holders", carriageProperty.CardHolders).CreateLayout();
            // Added first so the card-holders option sits above the two panel groups.
            carriageRootLayout.Add(cardHoldPanel);
            var panelsLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Horizontal);
            //Front panel
            {
                var frontPanelGroupBox = Factory.Current.CreateGroupBox("Front Panel");
                var frontPanelLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
                frontPanelLayout.Add(CustomOptionControlFactory.CreateCustomBoolean("Front Panel", carriageProperty.FrontPanelExists).CreateLayout());
                frontPanelLayout.Add(CustomOptionControlFactory.CreateCustomBoolean("Wood", carriageProperty.FrontWoodPanelExists).CreateLayout());
                frontPanelLayout.Add(UpFrontOptionsControl.Create(carriageProperty.UpFrontOptions).CreateLayout());

                frontPanelGroupBox.Add(frontPanelLayout);
                panelsLayout.Add(frontPanelGroupBox);
            }

            //Back Panel
            {
                var backPanelGroupBox = Factory.Current.CreateGroupBox("Rear Panel");
                var backPanelLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
                backPanelLayout.Add(CustomOptionControlFactory.CreateCustomBoolean("Rear Panel", carriageProperty.BackPanelExists).CreateLayout());
                backPanelLayout.Add(CustomOptionControlFactory.CreateCustomBoolean("Wood", carriageProperty.BackWoodPanelExists).CreateLayout());

                backPanelGroupBox.Add(backPanelLayout);
                panelsLayout.Add(backPanelGroupBox);
            }

            carriageRootLayout.Add(panelsLayout);

            // Visibility is set once, when the page is created, from the shelving options; both
            // lines ask the same question, so card holders and panels always show or hide
            // together.
            panelsLayout.Visible = carriageProperty.Carriage.System.Shelving().HasOption("Panels");
            cardHoldPanel.Visible = carriageProperty.Carriage.System.Shelving().HasOption("Panels");

            return carriageRootLayout;
        }
    }
}
