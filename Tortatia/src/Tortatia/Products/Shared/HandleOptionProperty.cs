/*
 * Binds a HandleOption's fields to editable properties: the type to Name, the colour to Color and
 * the locking pin to LockPins.Value. Type choices come from the system's handle codes, each
 * labelled with the description of the handle HandleCollection resolves it to. When the type
 * changes, the colour choices are rebuilt for the new type, and the lock pin is forced on if that
 * type includes one.
 */
using Utils.Data;
using Utils.Core;
using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
    public class HandleOptionProperty
    {
        public Property<string> ColorProperty;
        public HandleOption HandleOption;
        public Property<bool> LockingPin;
        public Property<string> TypeProperty;

        public HandleOptionProperty(BaseSystem system, HandleOption handleOption)
        {
            HandleOption = handleOption;
            TypeProperty = FieldProperty<string>.Create(handleOption, nameof(HandleOption.Name));
            var handleChoices = system.GetChoices().HandleChoices;
            foreach (var handleChoice in handleChoices)
                TypeProperty.Add(handleChoice, HandleCollection.Create(handleChoice, null).Description());

            ColorProperty = FieldProperty<string>.Create(handleOption, nameof(HandleOption.Color));
            var colorDescriptions = handleOption.GetColors();
            foreach (var colorDescription in colorDescriptions)
                ColorProperty.Add(colorDescription.Name, new PropertyChoice(colorDescription.GetImageLink(), colorDescription.GetDescription()));

            LockingPin = FieldProperty<bool>.Create(handleOption.LockPins, "Value");
            TypeProperty.Changed += delegate
            {
                ColorProperty.Clear();
                var typeColors = handleOption.GetColors();
                foreach (var typeColor in typeColors)
                    ColorProperty.Add(typeColor.Name,
                        new PropertyChoice(typeColor.GetImageLink(), typeColor.GetDescription()));

                ColorProperty.UpdateChoices();
                if (handleOption.IsLockingPinIncluded())
                    handleOption.LockPins.Value = true;
            };
        }
    }
}
