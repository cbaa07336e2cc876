using MoDesigner.Plugin.Common.SprinklerSystem.Property;
using Tortatia.Config.ClientProfile;
using Tortatia.Config.ClientProfile.Json;
using Tortatia.MoAssistant.Interactive;
using Tortatia.MoDesigner.Core.MoDrawItems;
using Tortatia.MoDesigner.Core.MoDrawItems.Presenters;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDraw.Core.CalculationHandlers.Base;
using Tortatia.MoDraw.Core.Interfaces;
using Tortatia.MoDraw.Core.Services.Shelving;
using Tortatia.MoDraw.Core.Services.Shelving.Shelf;
using Tortatia.MoDraw.Core.Services.Shelving.Shelf.MetalDeck;
using Tortatia.MoMoney;
using Tortatia.MoMoney.ConfiguratorProducts;
using Tortatia.MoPacks.BAHS;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using Tortatia.MoSystems.ApplicationProgram;
using Tortatia.Products.Interface;
using Tortatia.Products.Products;
using MoDraw;
using MoDraw.Core.Dialog.SprinklerOption;
using Serilog;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Lists of values offered to the user when a system is configured. Each list is created empty,
    /// and the lists are public fields filled elsewhere.
    /// </summary>
    public class SystemChoices
    {
        public GenericCollection<float> AvailableBaseShelfDepths = new GenericCollection<float>();
        public GenericCollection<ItemComment> AvailableFloors = new GenericCollection<ItemComment>();
        public GenericCollection<float> AvailableHeights = new GenericCollection<float>();
        public GenericCollection<float> AvailablePanelSpacings = new GenericCollection<float>();
        public GenericCollection<Ramp> AvailableRamps = new GenericCollection<Ramp>();
        public GenericCollection<float> AvailableSectionWidths = new GenericCollection<float>();
        public GenericCollection<float> AvailableShelfDepths = new GenericCollection<float>();
        public GenericCollection<Shelf> AvailableShelfs = new GenericCollection<Shelf>();
        public GenericCollection<int> AvailableTiers = new GenericCollection<int>();
        public GenericCollection<string> HandleChoices = new GenericCollection<string>();
    }
}
