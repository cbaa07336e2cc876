/*
 * Binds each editable field of a NoShelvingOption to a Property by field name, for use by the
 * option editor. FrontType offers PANEL or COLUMN. Shelving is bound to the field named "Choice"
 * and lists an empty entry first, followed by four labelled choices.
 */
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class NoShelvingOptionProperty
    {
        public Property<bool> ExistsProperty;
        public Property<string> FrontType;
        public NoShelvingOption NoShelvingOption;
        public Property<string> Shelving;
        public Property<bool> ShowExistingShelving;
        public NoShelvingOptionProperty(NoShelvingOption noShelvingOption)
        {
            this.NoShelvingOption = noShelvingOption;
            ExistsProperty = FieldProperty<bool>.Create(noShelvingOption, "Exists");

            FrontType = FieldProperty<string>.Create(noShelvingOption, "FrontType");
            FrontType.Add("PANEL", "Front Panels");
            FrontType.Add("COLUMN", "Columns");

            Shelving = FieldProperty<string>.Create(noShelvingOption, "Choice");
            Shelving.Add("", "");
            Shelving.Add("X", "X Custom");
            Shelving.Add("L", "L&T Style");
            Shelving.Add("Q", "QuadraVista");
            Shelving.Add("A", "Galrotor");

            ShowExistingShelving = FieldProperty<bool>.Create(noShelvingOption, "ShowExistingShelving");
        }
    }
}
