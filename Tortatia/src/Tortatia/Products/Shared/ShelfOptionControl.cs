/*
 * Builds the shelf options panel and keeps its controls visible only when the current shelf
 * supports them. Create makes one labeled control per option, adds them to a table in a fixed
 * order, runs ShowHide once, and then reruns ShowHide whenever the shelf type or an option's
 * Exists flag changes. ShowHide asks the current shelf, or its abstract shelf, which options
 * apply, and then shows or hides each control and the property behind it. Every control field must
 * be assigned before ShowHide runs, because it uses all of them.
 */
using System;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class ShelfOptionControl
    {
        /// <summary>
        /// The control fields stay null until Create runs; ShowHide and the change handlers
        /// dereference them.
        /// </summary>
        public ShelfProperty ShelfProperty;
        public CustomLabeledControl BookSupportControl;
        public CustomLabeledControl CenterStopControl;
        public CustomLabeledControl DifferentKeysControl;
        public CustomLabeledControl DividerControl;
        public CustomLabeledControl FrontStopControl;
        public CustomLabeledControl LightingControl;
        public CustomLabeledControl PotControl;
        public CustomLabeledControl PlantControl;
        public CustomLabeledControl WireMeshDeckingControl;
        public CustomLabeledControl DrawerHeightControl;
        public CustomLabeledControl FrontStopHeightControl;
        public CustomLabeledControl IndustrialDividersControl;
        public CustomLabeledControl LabelHolderControl;
        public CustomLabeledControl ReferenceShelfControl;
        public CustomLabeledControl TextileHooksControl;
        public CustomLabeledControl WireBookSupportControl;
        public CustomLabeledControl XRayDividerControl;

        public ShelfOptionControl(ShelfProperty shelfProperty)
        {
            this.ShelfProperty = shelfProperty;
        }

        /// <summary>
        /// Convenience entry point for callers that need only the finished table and not the
        /// control object.
        /// </summary>
        public static Control Create(ShelfProperty shelfProperty)
        {
            return new ShelfOptionControl(shelfProperty).Create();
        }

        /// <summary>
        /// The order of the Add calls sets the row order of the table; it does not follow the order
        /// in which the controls are created.
        /// </summary>
        public Control Create()
        {
            LabeledControlCollection Builder = new LabeledControlCollection();
            BookSupportControl = CreateShelfOption(ShelfProperty.BookSupport, "Book Supports");
            WireBookSupportControl = CreateShelfOption(ShelfProperty.WireBookSupport, "WireBook Supports");
            DividerControl = CreateShelfOption(ShelfProperty.Divider, "Dividers");
            FrontStopControl = CreateShelfOption(ShelfProperty.FrontStop, "Front Stop");
            LightingControl = CreateShelfOption(ShelfProperty.Lighting, "Lighting");
            PotControl = CreateShelfOption(ShelfProperty.Pot, "Pot");
            PlantControl = CreateShelfOption(ShelfProperty.Plant, "Show Plants");
            WireMeshDeckingControl = CreateShelfOption(ShelfProperty.WireMeshDecking, "Wire Mesh Decking");
            CenterStopControl = CreateCenterStop();
            LabelHolderControl = CreateLabelHolders();
            ReferenceShelfControl = CreateReferenceShelf();
            XRayDividerControl = CreateXRayDividers();
            DifferentKeysControl = CreateDifferentKeys();
            DrawerHeightControl = CreateDrawerHeights();
            FrontStopHeightControl = CreateFrontStopHeights();
            IndustrialDividersControl = CreateIndustrialDividers();
            TextileHooksControl = CreateTextileHooks();
            Builder.Add(BookSupportControl);
            Builder.Add(WireBookSupportControl);
            Builder.Add(DividerControl);
            Builder.Add(FrontStopControl);
            Builder.Add(CenterStopControl);
            Builder.Add(LabelHolderControl);
            Builder.Add(ReferenceShelfControl);
            Builder.Add(XRayDividerControl);
            Builder.Add(DifferentKeysControl);
            Builder.Add(DrawerHeightControl);
            Builder.Add(FrontStopHeightControl);
            Builder.Add(IndustrialDividersControl);
            Builder.Add(TextileHooksControl);
            Builder.Add(LightingControl);
            Builder.Add(WireMeshDeckingControl);
            Builder.Add(PotControl);
            Builder.Add(PlantControl);
            // This first call sets visibility for the shelf that is current when the panel is
            // built; the handler below keeps it up to date afterwards.
            ShowHide();
            // The handlers are never removed, so this object stays reachable for as long as the
            // property raises Changed.
            ShelfProperty.ShelfTypeProperty.Changed += property => ShowHide();
            return Builder.CreateTable();
        }

        private CustomLabeledControl CreateCenterStop()
        {
            return new CustomLabeledControl(Factory.Current.CreateCheckBox("Center Stop / Back Stop", ShelfProperty.CenterStop));
        }

        private CustomLabeledControl CreateDifferentKeys()
        {
            return new CustomLabeledControl(Factory.Current.CreateLabel("Quantity Of Different Keys"),
                Factory.Current.CreateComboBox(ShelfProperty.DifferentKeyCountProperty, false));
        }
        private CustomLabeledControl CreateDrawerHeights()
        {
            return new CustomLabeledControl(Factory.Current.CreateLabel("Drawer Height"),
                Factory.Current.CreateComboBox(ShelfProperty.DrawerHeightProperty, false));
        }
        private CustomLabeledControl CreateFrontStopHeights()
        {
            return new CustomLabeledControl(Factory.Current.CreateLabel("Front Stop Height"),
                Factory.Current.CreateComboBox(ShelfProperty.FrontStopHeightProperty, false));
        }

        private CustomLabeledControl CreateIndustrialDividers()
        {
            return new CustomLabeledControl(Factory.Current.CreateLabel("Dividers"),
                LabeledControlFactory.CreateImageChooser(ShelfProperty.IndustrialDividersProperty));
        }

        private CustomLabeledControl CreateLabelHolders()
        {
            return new CustomLabeledControl(Factory.Current.CreateCheckBox("Label Holder (Strip)", ShelfProperty.LabelHolderProperty));
        }

        private CustomLabeledControl CreateReferenceShelf()
        {
            return new CustomLabeledControl(Factory.Current.CreateCheckBox("Reference Shelf", ShelfProperty.ReferenceShelfProperty));
        }

        /// <summary>
        /// Builds a checkbox bound to Exists plus two combo boxes, one for the count and one for
        /// the choice. Toggling the checkbox reruns ShowHide, so the combos appear or disappear
        /// with it.
        /// </summary>
        private CustomLabeledControl CreateShelfOption(ShelfChoiceOptionProperty shelfChoice, string title)
        {
            CheckBox checkBox = Factory.Current.CreateCheckBox(title, shelfChoice.Exists);
            ComboBox<int> comboCounts = Factory.Current.CreateComboBox(shelfChoice.Count, false);
            ComboBox<String> comboChoices = Factory.Current.CreateComboBox(shelfChoice.Choice);
            shelfChoice.Exists.Changed += property => ShowHide();
            return new CustomLabeledControl(checkBox, comboCounts, comboChoices);

        }

        private CustomLabeledControl CreateTextileHooks()
        {
            return new CustomLabeledControl(Factory.Current.CreateLabel("Hooks per Level"),
                Factory.Current.CreateComboBox(ShelfProperty.TextileHookCountProperty, false));
        }

        /// <summary>
        /// A table of 4 columns by 2 rows. Row 0 holds the column headers after an empty corner
        /// cell, and row 1 holds the row label followed by the side, middle and height combo boxes.
        /// </summary>
        private CustomLabeledControl CreateXRayDividers()
        {
            TableLayout layout = Factory.Current.CreateTableLayout(4, 2);
            layout.Add(Factory.Current.CreateLabel(""), 0, 0);
            layout.Add(Factory.Current.CreateLabel("Side"), 1, 0);
            layout.Add(Factory.Current.CreateLabel("Middle"), 2, 0);
            layout.Add(Factory.Current.CreateLabel("Height"), 3, 0);
            layout.Add(Factory.Current.CreateLabel("X-Ray Dividers"), 0, 1);
            layout.Add(Factory.Current.CreateComboBox(ShelfProperty.XRaySideCountProperty, false), 1, 1);
            layout.Add(Factory.Current.CreateComboBox(ShelfProperty.XRayMiddleCountProperty, false), 2, 1);
            layout.Add(Factory.Current.CreateComboBox(ShelfProperty.XRayHeightProperty, false), 3, 1);
            return new CustomLabeledControl(layout);
        }

        /// <summary>
        /// Lighting gets its title from the abstract shelf before the visibility pass. Some checks
        /// ask the Shelf and others ask its abstract shelf. Controls with no checkbox, from X-Ray
        /// dividers onward, only toggle whole-control visibility.
        /// </summary>
        private void ShowHide()
        {
            Shelf shelf = ShelfProperty.CurrentShelf;
            // ShelfProperty.CurrentShelf and its abstract shelf are both used without a null
            // check, so each must be set whenever this runs.
            AbstractShelf select = shelf.GetAbstractShelf();
            SetTitle(LightingControl, select.GetLightingOptionTitle());
            ShowHide(BookSupportControl, ShelfProperty.BookSupport.Exists, select.HasBookSupportOption());
            ShowHide(WireBookSupportControl, ShelfProperty.WireBookSupport.Exists, shelf.HasWireBookSupportOption());
            ShowHide(DividerControl, ShelfProperty.Divider.Exists, select.HasDividerOption());
            ShowHideOption(FrontStopControl, ShelfProperty.FrontStop, select.HasFrontStopOption());
            ShowHideOption(LightingControl, ShelfProperty.Lighting, select.HasLightingOption());
            ShowHideOption(PotControl, ShelfProperty.Pot, select.HasPotOption());
            ShowHideOption(PlantControl, ShelfProperty.Plant, select.HasPlantOption());
            ShowHideOption(WireMeshDeckingControl, ShelfProperty.WireMeshDecking, select.HasWireMeshDeckingOption());
            ShowHideOption(FrontStopControl, ShelfProperty.FrontStop, select.HasFrontStopOption());
            ShowHide(CenterStopControl, ShelfProperty.CenterStop, select.HasCenterBackStopOption());
            ShowHide(LabelHolderControl, ShelfProperty.LabelHolderProperty, select.HasLabelHolder());
            ShowHide(ReferenceShelfControl, ShelfProperty.ReferenceShelfProperty, shelf.HasReferenceShelfOption());
            XRayDividerControl.Visible = shelf.HasXRayDividerOption();
            DifferentKeysControl.Visible = shelf.HasDifferentKey();
            FrontStopHeightControl.Visible = shelf.HasFrontStopHeight();
            DrawerHeightControl.Visible = shelf.HasDrawerHeight();
            IndustrialDividersControl.Visible = shelf.HasIndustrialDividers();
            TextileHooksControl.Visible = shelf.HasTextileHookOption();
        }

        /// <summary>
        /// Does nothing unless the custom part is a CheckBox. Update is called after setting the
        /// text so the new title is shown.
        /// </summary>
        private void SetTitle(CustomLabeledControl labeledControl, String title)
        {
            if (!(labeledControl.Custom is CheckBox))
                return;
            CheckBox checkBox = (CheckBox)labeledControl.Custom;
            checkBox.Text = title;
            checkBox.Update();
        }
        /// <summary>
        /// When the option applies, the checkbox is shown, and the label and control follow the
        /// checked value. When it does not apply, everything is hidden, including the property
        /// itself.
        /// </summary>
        private static void ShowHide(CustomLabeledControl control, Property<bool> property, bool visible)
        {
            if (visible)
            {
                property.Visible = true;
                control.Custom.Visible = true;
                control.Label.Visible = property.Value;
                control.Control.Visible = property.Value;
            }
            else
            {
                property.Visible = false;
                control.Custom.Visible = false;
                control.Label.Visible = false;
                control.Control.Visible = false;
            }
        }

        /// <summary>
        /// Like ShowHide, but the label stays hidden even when the option applies, and the control
        /// follows Exists. So a choice option shows only its checkbox until it is ticked.
        /// </summary>
        private static void ShowHideOption(CustomLabeledControl control, ShelfChoiceOptionProperty property, bool visible)
        {
            if (visible)
            {
                property.Exists.Visible = true;
                control.Custom.Visible = true;
                control.Label.Visible = false;
                control.Control.Visible = property.Exists.Value;
            }
            else
            {
                property.Exists.Visible = false;
                control.Custom.Visible = false;
                control.Label.Visible = false;
                control.Control.Visible = false;
            }
        }
    }
}
