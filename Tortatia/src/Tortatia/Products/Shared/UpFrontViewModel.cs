/*
 * Edits the existence, shelving style and depth of an UpFront option set. Shelving and Depth are
 * visible only while Exists is true. Their choices are fixed once in the constructor: one cabinet
 * style, and depths of 12, 13 and 15.
 */
using System.Collections.Generic;
using Foundation;
using Tortatia.MoSystems.UpFront;
namespace Tortatia.Products.Shared
{
    public class UpFrontViewModel
    {
        public DataViewModel<bool> Exists
        {
            get;
        }
        public DataViewModel<UpFrontOptions.ShelvingEnum> Shelving
        {
            get;
        }
        public DataViewModel<float> Depth
        {
            get;
        }
        public UpFrontViewModel()
        {
            Exists = new DataViewModel<bool>
            {
                Title = Foundation.Globalization.SysString("SpaceFront")
            };
            Shelving = new DataViewModel<UpFrontOptions.ShelvingEnum>
            {
                Title = Foundation.Globalization.SysString("Shelving : ")
            };
            Depth = new DataViewModel<float>
            {
                Title = Foundation.Globalization.SysString("Depth : ")
            };
            Shelving.SetChoices(GetShelvingChoices());
            Depth.SetChoices(GetDepthChoices());
            Exists.ValueChanged += UpdateVisibility;
            UpdateVisibility();
        }
        public void Load(UpFrontOptions options)
        {
            Exists.Value = options.Exists;
            Shelving.Value = options.Shelving;
            Depth.Value = options.Depth;
            // Called explicitly so visibility matches the loaded Exists value even if setting it
            // raised no change event.
            UpdateVisibility();
        }
        public void Save(UpFrontOptions options)
        {
            options.Exists = Exists.Value;
            options.Shelving = Shelving.Value;
            options.Depth = Depth.Value;
        }
        private void UpdateVisibility()
        {
            if (Exists.Value)
            {
                Shelving.Visible = true;
                Depth.Visible = true;
            }
            else
            {
                Shelving.Visible = default(bool?);
                Depth.Visible = default(bool?);
            }
        }
        private static IEnumerable<Choice<UpFrontOptions.ShelvingEnum>> GetShelvingChoices()
        {
            yield return new Choice<UpFrontOptions.ShelvingEnum>(UpFrontOptions.ShelvingEnum.CabinetStyle, Foundation.Globalization.SysString("CabinetStyle"));
        }
        private static IEnumerable<Choice<float>> GetDepthChoices()
        {
            return ChoiceHelper.GetMeasures(new float[3]
            {
                12f,
                13f,
                15f
            });
        }
    }
}
