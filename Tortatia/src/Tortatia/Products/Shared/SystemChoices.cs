/*
 * Container for the option lists offered when configuring a system: base shelf depths, floors,
 * heights, panel spacings, ramps, section widths, shelf depths, shelves, tier counts and handle
 * choices. Every list starts empty and is a public, mutable field, so callers fill them after
 * construction.
 */
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using MoDraw;
using Serilog;
using Utils.Core;

namespace Tortatia.Products.Shared
{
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
