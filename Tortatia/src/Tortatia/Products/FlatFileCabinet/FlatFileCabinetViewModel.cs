/*
 * Edits a flat-file cabinet's settings through DataViewModel fields, each with a fixed title and
 * choice list. The constructor builds the fields and fills their choices. It then hooks Format
 * changes so the tier and stack choices follow the selected format. Load copies system values into
 * the fields. Save writes them back with the count and then calls System.Initialize. SaveCommand
 * and CancelCommand only close the window with true or false, so writing back is left to whoever
 * calls Save.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Objects;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.Products.FlatFileCabinet
{
    public class FlatFileCabinetViewModel
    {
        private FlatFileCabinetSystem System { get; }

        public string Title { get; }
        public DataViewModel<int> Count { get; }
        public DataViewModel<FlatFileCabinetSystem.FlatFileFormats> Format { get; }
        public DataViewModel<int> Tiers { get; }
        public DataViewModel<int> StackCount { get; }
        public DataViewModel<bool> StaticBase { get; }
        public DataViewModel<float> StaticBaseHeight { get; }
        public DataViewModel<string> Color { get; }

        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        public FlatFileCabinetViewModel(FlatFileCabinetSystem system)
        {
            System = system;

            Title = "FLAT FILES";

            Count = new DataViewModel<int>() { Title = "System Count" };
            Format = new DataViewModel<FlatFileCabinetSystem.FlatFileFormats>() { Title = "Format" };
            Tiers = new DataViewModel<int>() { Title = "Tiers" };
            StackCount = new DataViewModel<int>() { Title = "Stack Count" };
            StaticBase = new DataViewModel<bool>() { Title = "Static Base" };
            StaticBaseHeight = new DataViewModel<float>() { Title = "Static Base Height" };
            Color = new DataViewModel<string>() { Title = "Color" };

            SaveCommand = new DelegateCommand(SaveWindow, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);

            // Choices are filled first, using Format.Value as it stands before Load. The handler
            // hooked next refreshes the tier and stack lists whenever Format changes.
            InitializeChoices();
            InitializeEvents();
        }

        public void Load()
        {
            // Format is assigned before Tiers and StackCount, so any choice refresh from its
            // ValueChanged handler happens before their values are set.
            Format.Value = System.Format;
            Tiers.Value = System.DefaultOption.Tiers;
            StackCount.Value = System.StackCount;
            StaticBase.Value = System.StaticBase;
            StaticBaseHeight.Value = System.StaticBaseHeight;
            Color.Value = System.Color;
            Count.Value = System.SystemRef.GetCount();
        }

        public void Save()
        {
            System.Format = Format.Value;
            System.DefaultOption.Tiers = Tiers.Value;
            System.StackCount = StackCount.Value;
            System.StaticBase = StaticBase.Value;
            System.StaticBaseHeight = StaticBaseHeight.Value;
            System.Color = Color.Value;
            System.SystemRef.SetCount(Count.Value);
            // Initialize runs last so the system rebuilds from the full set of new values, count
            // included.
            System.Initialize();
        }

        #region CALLBACK

        private void SaveWindow()
        {
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        #endregion CALLBACK

        #region INIT

        private void InitializeChoices()
        {
            Format.SetChoices(GetFormatChoices());
            Tiers.SetChoices(GetTiersChoices());
            StackCount.SetChoices(GetStackCountChoices());
            StaticBaseHeight.SetChoices(ChoiceHelper.GetMeasureChoices(4f, 6f, 2f));
            Color.SetChoices(GetColorsChoices());
        }

        private void InitializeEvents()
        {
            // For example, choosing L93_5xP61_5 replaces the tier list with "4 Tiers" alone and
            // takes stack choices from GetIntegerChoices(1, 2).
            Format.ValueChanged += () =>
            {
                Tiers.SetChoices(GetTiersChoices());
                StackCount.SetChoices(GetStackCountChoices());
            };
        }

        #endregion INIT

        #region CHOICES

        private IEnumerable<Choice<FlatFileCabinetSystem.FlatFileFormats>> GetFormatChoices()
        {
            return new List<Choice<FlatFileCabinetSystem.FlatFileFormats>>()
            {
                new Choice<FlatFileCabinetSystem.FlatFileFormats>(FlatFileCabinetSystem.FlatFileFormats.L54xP41, "54\"L x 41\"P x 19\"H"),
                new Choice<FlatFileCabinetSystem.FlatFileFormats>(FlatFileCabinetSystem.FlatFileFormats.L93_5xP61_5, "93.5\"L x 61.5\"P x 19\"H")
            };
        }

        private IEnumerable<Choice<int>> GetTiersChoices()
        {
            // The default branch matches L93_5xP61_5, so any other format value gets the narrower
            // tier list.
            switch (Format.Value)
            {
                case FlatFileCabinetSystem.FlatFileFormats.L54xP41:
                    return GetTiersFormat(4, 6);
                case FlatFileCabinetSystem.FlatFileFormats.L93_5xP61_5:
                    return GetTiersFormat(4, 4);
                default:
                    return GetTiersFormat(4, 4);
            }
        }

        private IEnumerable<Choice<int>> GetStackCountChoices()
        {
            switch (Format.Value)
            {
                // The stack range depends on the format the same way: L54xP41 takes
                // GetIntegerChoices(1, 3), and every other value takes (1, 2).
                case FlatFileCabinetSystem.FlatFileFormats.L54xP41:
                    return ChoiceHelper.GetIntegerChoices(1, 3);
                case FlatFileCabinetSystem.FlatFileFormats.L93_5xP61_5:
                    return ChoiceHelper.GetIntegerChoices(1, 2);
                default:
                    return ChoiceHelper.GetIntegerChoices(1, 2);
            }
        }

        /// <summary>
        /// Both ends are inclusive. (4, 6) gives "4 Tiers", "5 Tiers" and "6 Tiers", and a start
        /// above last gives an empty list.
        /// </summary>
        private IList<Choice<int>> GetTiersFormat(int start, int last)
        {
            List<Choice<int>> list = new List<Choice<int>>();

            for (int i = start; i <= last; i++)
            {
                list.Add(new Choice<int>(i, string.Format("{0} Tiers", i)));
            }

            return list;
        }

        private IEnumerable<Choice<string>> GetColorsChoices()
        {
            // Only colours in ColorChart.ChoosableColors are offered.
            return ChoiceHelper.GetColors(ColorChart.ChoosableColors);
        }

        #endregion CHOICES
    }
}
