/*
 * Wraps four fields of one RampOption as Property objects by field name, so each name must match a
 * field on RampOption. AntiSlipBlackPaint maps to the AntiSlipPaint field. Choice gets one entry,
 * name and description, for each ramp the system offers.
 */
namespace Tortatia.Products.Shared
{
    using Utils.Data;

    public class RampOptionProperty
    {
        #region Public Members

        public Property<bool> AntiSlipBlackPaint;
        public Property<bool> AntiSlipTape;
        public Property<string> Choice;
        public Property<bool> Exists;
        public RampOption RampOption;

        #endregion

        #region Constructors

        public RampOptionProperty(GenericSystem system, RampOption rampOption)
        {
            this.RampOption = rampOption;
            this.Exists = FieldProperty<bool>.Create(rampOption, "Exists");
            this.Choice = FieldProperty<string>.Create(rampOption, "Choice");
            foreach (var ramp in system.GetChoices().AvailableRamps)
            {
                this.Choice.Add(ramp.Name, ramp.Description);
            }

            this.AntiSlipTape = FieldProperty<bool>.Create(rampOption, "AntiSlipTape");
            this.AntiSlipBlackPaint = FieldProperty<bool>.Create(rampOption, "AntiSlipPaint");
        }

        #endregion
    }
}
