/*
 * View model for a system's colors and wood panel settings. The constructor builds one titled
 * DataViewModel per setting and then fills the choice lists that do not depend on a system. Load
 * copies values from a GenericSystem, refreshes the handle color choices from that system's handle
 * option and recomputes visibility. Save writes the same values back. Visibility depends on
 * electrical options, whether the system is fixed on the floor, HasWood and two client access
 * flags.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Electrical;
using MoDraw.Core;

namespace Tortatia.Products.Shared
{
    public class SystemColorsViewModel
    {
        /// <summary>
        /// HasWood starts as true and is read only in UpdateVisibility, so a change to it takes
        /// effect only at the next Load or UpdateVisibility call.
        /// </summary>
        public SystemColorsViewModel()
        {
            HasWood = true;
            CarriageColor = new DataViewModel<string>
                            {
                                Title = "Carriage Color :".SysString()
                            };

            ShelvingColor = new DataViewModel<string>
                            {
                                Title = "Shelving Color :".SysString()
                            };

            PanelColor = new DataViewModel<string>
                         {
                             Title = "Panel Color :".SysString()
                         };

            HandleColor = new DataViewModel<string>
                          {
                              Title = "Handle Color :".SysString()
                          };

            ElectricalColor = new DataViewModel<string>
                          {
                              Title = "Electrical Color :".SysString()
                          };

            WoodGroup = new DataViewModel<bool>
                        {
                            Title = "Wood Panels".SysString()
                        };

            WoodWarning = new DataViewModel<bool>
                          {
                              Title = MoDrawMessages.WoodNotProvidedUI
                          };

            PanelFinish = new DataViewModel<string>
                          {
                              Title = "Panel Finish :".SysString()
                          };

            WoodColor = new DataViewModel<string>
                        {
                            Title = "Wood Color :".SysString()
                        };

            WoodFront = new DataViewModel<bool> { Title = "Front".SysString() };

            WoodRear = new DataViewModel<bool> { Title = "Rear".SysString() };

            WoodSide = new DataViewModel<bool> { Title = "Side".SysString() };

            // Must run after every view model above exists, since it calls SetChoices on them.
            InitializeChoices();
        }

        public DataViewModel<string> CarriageColor { get; }
        public DataViewModel<string> ShelvingColor { get; }
        public DataViewModel<string> PanelColor { get; }
        public DataViewModel<string> HandleColor { get; }
        public DataViewModel<string> ElectricalColor { get; }
        public DataViewModel<bool> WoodGroup { get; }
        public DataViewModel<bool> WoodWarning { get; }
        public DataViewModel<string> PanelFinish { get; }
        public DataViewModel<string> WoodColor { get; }
        public DataViewModel<bool> WoodFront { get; }
        public DataViewModel<bool> WoodRear { get; }
        public DataViewModel<bool> WoodSide { get; }
        public bool HasWood { get; set; }

        public void Load(GenericSystem system)
        {
            // Handle color choices come from the system's handle option, so they are set here
            // rather than in InitializeChoices.
            HandleColor.SetChoices(ChoiceHelper.GetColors(system.HandleOption.Value.GetColors()));
            CarriageColor.Value = system.ColorOption.Carriage;
            ShelvingColor.Value = system.ColorOption.System;
            PanelColor.Value = system.ColorOption.Panel;
            HandleColor.Value = system.HandleOption.Value.Color;
            ElectricalColor.Value = system.ColorOption.Electrical;
            PanelFinish.Value = system.WoodPanelOption.Finish.Value;
            WoodColor.Value = system.WoodPanelOption.Color.Value;
            WoodFront.Value = system.DefaultOption.WoodPanelFront.Value;
            WoodRear.Value = system.DefaultOption.WoodPanelRear.Value;
            WoodSide.Value = system.DefaultOption.WoodPanelSide.Value;
            UpdateVisibility(system);
        }

        /// <summary>
        /// Writes back every editable value. WoodGroup and WoodWarning are not saved, and the
        /// handle color goes into the handle option object itself.
        /// </summary>
        public void Save(GenericSystem system)
        {
            system.ColorOption.Carriage = CarriageColor.Value;
            system.ColorOption.System = ShelvingColor.Value;
            system.ColorOption.Panel = PanelColor.Value;
            system.HandleOption.Value.Color = HandleColor.Value;
            system.ColorOption.Electrical = ElectricalColor.Value;
            system.WoodPanelOption.Finish.Value = PanelFinish.Value;
            system.WoodPanelOption.Color.Value = WoodColor.Value;
            system.DefaultOption.WoodPanelFront.Value = WoodFront.Value;
            system.DefaultOption.WoodPanelRear.Value = WoodRear.Value;
            system.DefaultOption.WoodPanelSide.Value = WoodSide.Value;
        }

        /// <summary>
        /// Handle color needs no electrical options and a system not fixed on the floor, while
        /// electrical color needs electrical options, so the two are never shown together.
        /// </summary>
        public void UpdateVisibility(GenericSystem system)
        {
            bool hasElectricalOptions = ElectricalOptionsCommand.HasElectricalOptions(system);
            HandleColor.Visible = GetVisible(!hasElectricalOptions && !system.IsFixedOnFloor());
            ElectricalColor.Visible = GetVisible(hasElectricalOptions);
            WoodGroup.Visible = GetVisible(HasWood && !MoClientAccess.NoWoodPanelsAndTopsOption);
            WoodWarning.Visible = GetVisible(MoClientAccess.NoWoodShowUIWarning);
        }

        private void InitializeChoices()
        {
            CarriageColor.SetChoices(ChoiceHelper.GetColors(ColorChart.ChoosableColors));
            ShelvingColor.SetChoices(ChoiceHelper.GetColors(ColorChart.ChoosableColors));
            PanelColor.SetChoices(ChoiceHelper.GetColors(ColorChart.ChoosableColors));
            ElectricalColor.SetChoices(ChoiceHelper.GetColors(ColorChart.ChoosableColors));
            PanelFinish.SetChoices(GetPanelFinishChoices());
            WoodColor.SetChoices(GetWoodColorChoices());
        }

        /// <summary>
        /// Offers a single finish choice, "WL".
        /// </summary>
        private static IEnumerable<Choice<string>> GetPanelFinishChoices()
        {
            yield return new Choice<string>("WL", "WL Laminated".SysString());
        }

        /// <summary>
        /// One choice per wood panel in the chart, using its name as the value and its description
        /// as the text, with an image loaded from its ImageLink.
        /// </summary>
        private static IEnumerable<Choice<string>> GetWoodColorChoices()
        {
            return WoodPanelChart.GetWoodPanels()
                                 .Select(x => new Choice<string>(x.Name, x.GetDescription(), Foundation.PackageManager.Instance.GetImage(x.ImageLink)));
        }

        /// <summary>
        /// Returns true or null, never false; what null means is left to DataViewModel.
        /// </summary>
        private static bool? GetVisible(bool visible)
        {
            if (visible)
            {
                return true;
            }

            return null;
        }
    }
}
