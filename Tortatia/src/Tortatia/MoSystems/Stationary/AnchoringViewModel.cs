/*
 * Edits an anchoring option in a dialog. Load copies the option into its fields, and Save writes
 * the edited values back. The wall-angle count and kit type can be edited only while IsCustom is
 * true. This enabled state is reapplied on every IsCustom change and once more at the end of Load.
 */
using System.Collections.Generic;
using Foundation;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Stationary
{
    public class AnchoringViewModel
    {
        /// <summary>
        /// Fixed list of the three kit modes with their localized labels, used as the AnchoringType
        /// choices.
        /// </summary>
        static IEnumerable<Choice<AnchoringOption.AnchoringTypeEnum>> GetAnchoringTypes()
        {
            yield return new(AnchoringOption.AnchoringTypeEnum.Default, Globalization.SysString("Default Anchors Calculation"));
            yield return new(AnchoringOption.AnchoringTypeEnum.AlwaysSeismic, Globalization.SysString("Always Seismic Anchors (QS.SKP.04)"));
            yield return new(AnchoringOption.AnchoringTypeEnum.AlwaysNonSeismic, Globalization.SysString("Always Non-Seismic Anchors (QS.NSKP.04)"));
        }

        public DataViewModel<bool> IsCustom { get; }
        public DataViewModel<int> WallCount { get; }
        public DataViewModel<AnchoringOption.AnchoringTypeEnum> AnchoringType { get; }

        public AnchoringViewModel()
        {
            this.IsCustom = new();
            this.WallCount = new DataViewModel<int>() { Title = Globalization.SysString("Wall Angle :") };
            this.AnchoringType = new DataViewModel<AnchoringOption.AnchoringTypeEnum>() { Title = Globalization.SysString("Anchoring Kit :") };

            this.AnchoringType.SetChoices(AnchoringViewModel.GetAnchoringTypes());
            this.IsCustom.ValueChanged += UpdateEnabled;
        }

        public void Load(CustomOption<AnchoringOption> option)
        {
            AnchoringOption innerOption = option.Value;

            // Offers wall-angle counts from 0 up to the option's Count, which the system filter
            // keeps equal to the frame count; the choices are set before the value is assigned.
            this.WallCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, innerOption.Count));
            this.IsCustom.Value = option.Custom;
            this.WallCount.Value = innerOption.WallCount;
            this.AnchoringType.Value = innerOption.AnchoringType;
            // Called directly so the enabled state is right even when assigning IsCustom raised no
            // change event.
            this.UpdateEnabled();
        }

        public void Save(CustomOption<AnchoringOption> option)
        {
            // Load reads the filtered Value but Save writes ReelValue, and only WallCount and
            // AnchoringType; Count and FloorCount are not written back.
            option.Custom = IsCustom.Value;
            option.ReelValue.WallCount = WallCount.Value;
            option.ReelValue.AnchoringType = AnchoringType.Value;
        }

        void UpdateEnabled()
        {
            this.WallCount.Enabled = this.IsCustom.Value;
            this.AnchoringType.Enabled = this.IsCustom.Value;
        }
    }
}
