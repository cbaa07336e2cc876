/*
 * Holds the X-ray divider settings of a shelf option as three choice fields: side count, middle
 * count and height. Load copies an XRayDividerOption's values in, and Save writes them back into
 * the given option.
 */
using Tortatia.Products;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class ShelfXRayDividerViewModel : OptionViewModel
    {
        public string Title { get; set; }
        public DataViewModel<int> SideCount { get; }
        public DataViewModel<int> MiddleCount { get; }
        public DataViewModel<float> Height { get; }

        public ShelfXRayDividerViewModel()
        {
            SideCount = new DataViewModel<int>();
            MiddleCount = new DataViewModel<int>();
            Height = new DataViewModel<float>();
            // The choice lists are fixed at construction, so every divider option edited through
            // this view model is offered the same ranges.
            SideCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 2));
            MiddleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 30));
            Height.SetChoices(ChoiceHelper.GetMeasureChoices(5, 30, 1));
        }

        public void Load(XRayDividerOption option)
        {
            SideCount.Value = option.SideCount;
            MiddleCount.Value = option.MiddleCount;
            Height.Value = option.Height;
        }

        public void Save(XRayDividerOption option)
        {
            option.SideCount = SideCount.Value;
            option.MiddleCount = MiddleCount.Value;
            option.Height = Height.Value;
        }
    }
}
