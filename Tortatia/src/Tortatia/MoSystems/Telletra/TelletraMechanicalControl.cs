/*
 * Extends the generic Telletra options dialog for mechanical systems by adding front and rear
 * carriage cover check boxes to the carriage options page. Both boxes are enabled only while the
 * Column property is true, and they follow its later changes through the Changed event.
 */
using Tortatia.Products.Shared;
using Utils.Windows;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraMechanicalControl : TelletraGenericControl
    {
		private readonly TelletraMechanicalSystem SystemTyped;


		///////////////////////////////////////////////////////////////////////////////////
		// CONSTRUCTORS

		public TelletraMechanicalControl(CoreSystem system) : base(system)
		{
			// The as-cast gives null, rather than throwing, when the cloned system is another
			// system type.
			SystemTyped = CloneSystem as TelletraMechanicalSystem;
		}

		///////////////////////////////////////////////////////////////////////////////////
		// OVERRIDE

		protected override Utils.Windows.Control CreateOptionsSystemCarriagePage()
		{
			var page = (FlowLayout)base.CreateOptionsSystemCarriagePage();

			FrontCarriageCover = Factory.Current.CreateCheckBox("Front Carriage Cover", SystemProperty.FrontCarriageCover);
			RearCarriageCover = Factory.Current.CreateCheckBox("Rear Carriage Cover", SystemProperty.RearCarriageCover);

			page.Add(FrontCarriageCover);
			page.Add(RearCarriageCover);

			// The handler is called once by hand so the boxes start in the right state before any
			// change fires. The boxes must exist before this call, because the handler writes to
			// them.
			ColumnChanged(SystemProperty.Column);
			SystemProperty.Column.Changed += ColumnChanged;

			return page;
		}

		///////////////////////////////////////////////////////////////////////////////////
		// METHODS

		private void ColumnChanged(Utils.Data.Property<bool> property)
		{
			FrontCarriageCover.Enabled = SystemProperty.Column.Value;
			RearCarriageCover.Enabled = SystemProperty.Column.Value;
		}
	}
}
