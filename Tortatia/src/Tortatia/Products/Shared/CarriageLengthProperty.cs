/*
 * Exposes the eight group fields of a CarriageLength as Property objects and gives each one its
 * list of allowed values. Group 1's count choices come from RangeInteger(1, 50), and the other
 * counts from RangeInteger(0, 50). Every section length draws its choices from the
 * AvailableSectionWidths of the system attached to the CarriageLength. InitializeChoices runs in
 * the constructor, so SetSystem must be called on the CarriageLength before Create.
 */
using Utils.Data;
namespace Tortatia.Products.Shared
{
    public class CarriageLengthProperty
    {
        public readonly CarriageLength CarriageLength;
        public readonly CarriageProperty CarriageProperty;
        public readonly Property<int> NbSec1;
        public readonly Property<int> NbSec2;
        public readonly Property<int> NbSec3;
        public readonly Property<int> NbSec4;
        public readonly Property<float> Sec1;
        public readonly Property<float> Sec2;
        public readonly Property<float> Sec3;
        public readonly Property<float> Sec4;

        /// <summary>
        /// The quoted names must match CarriageLength's public field names for each property to
        /// bind to its field.
        /// </summary>
        private CarriageLengthProperty(CarriageProperty carriageProperty, CarriageLength carriageLength)
        {
            CarriageProperty = carriageProperty;
            CarriageLength = carriageLength;
            NbSec1 = FieldProperty<int>.Create(carriageLength, "nbSec1");
            Sec1 = FieldProperty<float>.Create(carriageLength, "Sec1");
            NbSec2 = FieldProperty<int>.Create(carriageLength, "nbSec2");
            Sec2 = FieldProperty<float>.Create(carriageLength, "Sec2");
            NbSec3 = FieldProperty<int>.Create(carriageLength, "nbSec3");
            Sec3 = FieldProperty<float>.Create(carriageLength, "Sec3");
            NbSec4 = FieldProperty<int>.Create(carriageLength, "nbSec4");
            Sec4 = FieldProperty<float>.Create(carriageLength, "Sec4");
            InitializeChoices();
        }

        public static CarriageLengthProperty Create(CarriageProperty carriageProperty, CarriageLength carriageLength)
        {
            return new CarriageLengthProperty(carriageProperty, carriageLength);
        }

        public void InitializeChoices()
        {
            NbSec1.SetChoices(DataFactory.RangeInteger(1, 50));
            NbSec2.SetChoices(DataFactory.RangeInteger(0, 50));
            NbSec3.SetChoices(DataFactory.RangeInteger(0, 50));
            NbSec4.SetChoices(DataFactory.RangeInteger(0, 50));
            // GetSystem returns the system passed to SetSystem; if none was set, calling
            // GetChoices on it throws.
            Sec1.SetChoices(DataFactory.RangeMeasure1M(CarriageLength.GetSystem().GetChoices().AvailableSectionWidths));
            Sec2.SetChoices(DataFactory.RangeMeasure1M(CarriageLength.GetSystem().GetChoices().AvailableSectionWidths));
            Sec3.SetChoices(DataFactory.RangeMeasure1M(CarriageLength.GetSystem().GetChoices().AvailableSectionWidths));
            Sec4.SetChoices(DataFactory.RangeMeasure1M(CarriageLength.GetSystem().GetChoices().AvailableSectionWidths));
        }
    }
}
