/*
 * A shelf option that is either checked or not, with copying, comparing and property binding all
 * based on that one flag.
 */
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfOption
    {
        public bool Checked;

        public void Copy(ShelfOption Source)
		{
            this.Checked = Source.Checked;
        }

        /// <summary>
        /// Only Checked is compared; passing null throws, because the argument's field is read.
        /// </summary>
        public bool Equals(ShelfOption ShelfOption)
        {
            return ShelfOption.Checked == Checked;
        }
        /// <summary>
        /// The property is created from the field's name through nameof, so renaming Checked keeps
        /// the binding in step.
        /// </summary>
        public Property<bool> CreateCheckedProperty()
        {
            return this.CreateProperty<bool>(nameof(Checked));
        }
    }
}
