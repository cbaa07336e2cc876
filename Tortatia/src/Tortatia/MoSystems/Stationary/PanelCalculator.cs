/*
 * Adds a carriage's front and rear panel parts to a bill of materials. For each panel that exists,
 * it copies the panel's shelving name, carriage presence, face count, type, wood flag, size and
 * system color into a StationaryPanel and lets that object add its own products. It then asks the
 * carriage's shelving to add extras that depend on the panel's shelving height. The front panel is
 * handled before the back one, so its lines come first.
 */
#nullable disable
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.Products.Stationary;
using MoDraw.Core;

namespace Tortatia.MoSystems.Stationary
{
    internal class PanelCalculator
    {
        public static void Calculate(BOM BOM, Carriage carriage)
        {
            Calculate(BOM, carriage, carriage.FrontPanel);
            Calculate(BOM, carriage, carriage.BackPanel);
        }

        private static void Calculate(BOM quote, Carriage carriage, FrontRearPanel panel)
        {
            // A panel that does not exist adds nothing, including no shelving extras.
            if (!panel.HasPanel())
            {
                return;
            }
            StationaryPanel stationaryPanel = CreateStationaryPanel(panel);
            stationaryPanel.Calculate(quote);
            CalculateShelvingExtra(quote, panel);
        }

        private static StationaryPanel CreateStationaryPanel(FrontRearPanel panel)
        {
            // The panel type is looked up through the carriage's system read as a FixedUnitSystem.
            FixedUnitSystem system = panel.GetCarriage().System as FixedUnitSystem;
            return new StationaryPanel
            {
                Shelving = panel.GetCarriage().Shelving().GetName(),
                OnCarriage = panel.GetCarriage().HasCarriage(),
                DoubleFace = panel.IsDoubleFace(),
                Type = GetPanelType(system, panel),
                HasWood = panel.HasWoodPanel(),
                Width = panel.GetWidth(),
                Height = panel.Height,
                Depth = panel.Depth,
                Color = panel.GetCarriage().System.GetPanelColor()
            };
        }

        /// <summary>
        /// Maps each system panel type to the panel type of the same name, with any other value
        /// falling back to Default. The panel's IsFront flag picks the front or rear setting.
        /// </summary>
        private static StationaryPanel.TypeEnum GetPanelType(FixedUnitSystem system, FrontRearPanel panel)
        {
            return system.GetPanelType(panel.IsFront) switch
            {
                FixedUnitSystem.PanelTypeEnum.Default => StationaryPanel.TypeEnum.Default,
                FixedUnitSystem.PanelTypeEnum.Plain => StationaryPanel.TypeEnum.Plain,
                FixedUnitSystem.PanelTypeEnum.Textured => StationaryPanel.TypeEnum.Textured,
                FixedUnitSystem.PanelTypeEnum.WoodOnly => StationaryPanel.TypeEnum.WoodOnly,
                FixedUnitSystem.PanelTypeEnum.SlatWall => StationaryPanel.TypeEnum.SlatWall,
                _ => StationaryPanel.TypeEnum.Default,
            };
        }

        private static void CalculateShelvingExtra(BOM quote, FrontRearPanel panel)
        {
            // Extra parts come from the carriage's shelving and are sized by the shelving height
            // the panel reports, not by its panel Height.
            panel.GetCarriage().Shelving().CalculatePanelExtra(quote, panel.GetShelvingHeight());
        }
    }
}
