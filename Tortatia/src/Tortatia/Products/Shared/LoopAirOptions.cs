/*
 * Holds one set of loop-air choices and exposes three of its fields as Property objects. Each
 * property is made by CreateProperty from the field's name as a string. Equality compares FanType,
 * TubeDiameter and Kits; Enabled and PlugType take no part.
 */
using Tortatia.Products.LoopAirs;
using static Tortatia.Products.LoopAirs.LoopAirShelf;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class LoopAirOptions
    {
        public bool Enabled;
        public FanType FanType;
        public PlugType PlugType;
        public float TubeDiameter;
        public int Kits;

        public override bool Equals(object obj)
        {
            return Equals(obj as LoopAirOptions);
        }

        public bool Equals(LoopAirOptions anObject)
        {
            // A null argument, or an object that the as cast in the override turns into null,
            // compares unequal.
            if (anObject == null) {
                return false;
            }

            return anObject.FanType == FanType
                   && anObject.TubeDiameter == TubeDiameter
                   && anObject.Kits == Kits;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public Property<FanType> CreateFanTypeProperty()
        {
            // Each property is identified only by a string that matches the public field name
            // above.
            return this.CreateProperty<FanType>("FanType");
        }

        public Property<float> CreateTubeDiameterProperty()
        {
            return this.CreateProperty<float>("TubeDiameter");
        }

        public Property<int> CreateKitsProperty()
        {
            return this.CreateProperty<int>("Kits");
        }
    }
}
