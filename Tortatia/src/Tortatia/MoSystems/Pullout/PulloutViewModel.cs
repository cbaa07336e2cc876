/*
 * Backs the pullout dialog with one DataViewModel per setting plus nested floor and ramp view
 * models, each given its allowed choices in the constructor. Load copies a PulloutSystem's values
 * into these fields, and Save(PulloutSystem) copies them back one to one. A setting added to one
 * of them must therefore be added to the other. The Save and Cancel commands only close the window
 * with true or false. The parameterless Save does not write to any system.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Pullout
{
    public class PulloutViewModel
    {
        public string Title { get; }
        public Image Image { get; }
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        public DataViewModel<float> CeilingHeight { get; }
        public DataViewModel<float> AisleWidth { get; }
        public DataViewModel<float> RailDistance { get; }
        public DataViewModel<int> RailsCount { get; }
        public DataViewModel<string> HookChoice { get; }
        public DataViewModel<int> HooksCount { get; }
        public DataViewModel<float> ShelvingWidthLeft { get; }
        public DataViewModel<float> ShelvingHeight { get; }
        public DataViewModel<bool> DualShelving { get; }
        public DataViewModel<float> ShelvingWidthRight { get; }

        public FloorViewModel Floor { get; }
        public RampViewModel FrontRamp { get; }
        public RampViewModel RearRamp { get; }

        public PulloutViewModel()
        {
            Title = "Pullout";
            // The dialog image comes from MoDrawResources.
            Image = MoDrawResources.ArtRackPullout;
            CeilingHeight = new DataViewModel<float>();
            AisleWidth = new DataViewModel<float>();
            RailDistance = new DataViewModel<float>();
            RailsCount = new DataViewModel<int>();
            HookChoice = new DataViewModel<string>();
            HooksCount = new DataViewModel<int>();
            ShelvingWidthLeft = new DataViewModel<float>();
            ShelvingHeight = new DataViewModel<float>();
            DualShelving = new DataViewModel<bool>();
            ShelvingWidthRight = new DataViewModel<float>();
            Floor = new FloorViewModel();
            FrontRamp = new RampViewModel();
            RearRamp = new RampViewModel();
            // Choices are set before the change handlers are attached.
            InitializeChoices();
            InitializeEvents();
            // SaveCommand is given MoClientAccess.CanEditDocument as its second argument;
            // CancelCommand gets none.
            SaveCommand = new DelegateCommand(Save, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);
        }

        private void InitializeChoices()
        {
            // Upper limits depend on MoClientAccess.IsDralenex(): aisle width 300, shelf height
            // 180 and shelf width 300 when it is true, and 240, 144 and 240 otherwise. The right
            // shelf reuses the left shelf's width limit.
            var maximalAisleWidth = MoClientAccess.IsDralenex() ? 300 : 240;
            var maximalHeightOfShelf = MoClientAccess.IsDralenex() ? 180 : 144;
            var maximalWidthLeftShelf = MoClientAccess.IsDralenex() ? 300 : 240;
            // Measure ranges are given as start, end and step, for example rail distance from 8 to
            // 24 in steps of 2.
            CeilingHeight.SetChoices(ChoiceHelper.GetMeasures(GenericService.GetFloats(96, 320, 1)));
            AisleWidth.SetChoices(ChoiceHelper.GetMeasures(GenericService.GetFloats(48, maximalAisleWidth, 1)));
            RailDistance.SetChoices(ChoiceHelper.GetMeasures(GenericService.GetFloats(8, 24, 2)));
            // Rail counts range from 2 to 20 and hook counts from 0 to 100.
            RailsCount.SetChoices(ChoiceHelper.GetIntegerChoices(2, 20));
            HookChoice.SetChoices(GetHookChoices());
            HooksCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 100));
            ShelvingWidthLeft.SetChoices(ChoiceHelper.GetMeasures(GenericService.GetFloats(48, maximalWidthLeftShelf, 1)));
            ShelvingHeight.SetChoices(ChoiceHelper.GetMeasures(GenericService.GetFloats(42, maximalHeightOfShelf, 1)));
            ShelvingWidthRight.SetChoices(ChoiceHelper.GetMeasures(GenericService.GetFloats(48, maximalWidthLeftShelf, 1)));
        }

        private void InitializeEvents()
        {
            // Right shelf width is shown only with dual shelving. It is set once here and again on
            // each change, and unlike the floor and ramp view models, the hidden state is false
            // rather than null.
            ShelvingWidthRight.Visible = DualShelving.Value;
            DualShelving.ValueChanged += () =>
            {
                ShelvingWidthRight.Visible = DualShelving.Value;
            };
        }

        private void Save()
        {
            // The window closes with a true result; the values stay here until Save(PulloutSystem)
            // copies them out.
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        /// <summary>
        /// Ramp AntiSlipPaint maps to AntiSlipBlackPaint, and floor Grooved maps to PreGrooved.
        /// </summary>
        public void Load(PulloutSystem system)
        {
            CeilingHeight.Value = system.CeilingHeight.Value;
            AisleWidth.Value = system.AisleWidth.Value;
            RailDistance.Value = system.RailDistance.Value;
            RailsCount.Value = system.RailsCount.Value;
            HookChoice.Value = system.HookChoice.Value;
            HooksCount.Value = system.HooksCount.Value;
            ShelvingWidthLeft.Value = system.ShelvingWidthLeft.Value;
            ShelvingHeight.Value = system.ShelvingHeight.Value;
            DualShelving.Value = system.DualShelving.Value;
            ShelvingWidthRight.Value = system.ShelvingWidthRight.Value;
            Floor.Enabled.Value = system.FloorOption.Exists;
            Floor.FloorType.Value = system.FloorOption.Choice;
            Floor.PreGrooved.Value = system.FloorOption.Grooved;
            FrontRamp.Enabled.Value = system.FrontRamp.Exists;
            FrontRamp.RampType.Value = system.FrontRamp.Choice;
            FrontRamp.AntiSlipTape.Value = system.FrontRamp.AntiSlipTape;
            FrontRamp.AntiSlipBlackPaint.Value = system.FrontRamp.AntiSlipPaint;
            RearRamp.Enabled.Value = system.RearRamp.Exists;
            RearRamp.RampType.Value = system.RearRamp.Choice;
            RearRamp.AntiSlipTape.Value = system.RearRamp.AntiSlipTape;
            RearRamp.AntiSlipBlackPaint.Value = system.RearRamp.AntiSlipPaint;
        }

        /// <summary>
        /// Mirror of Load, in the same order. Hidden fields are written too, so a floor type stays
        /// in FloorOption.Choice even while Enabled is false. PulloutFloor checks Exists before
        /// using the floor.
        /// </summary>
        public void Save(PulloutSystem system)
        {
            system.CeilingHeight.Value = CeilingHeight.Value;
            system.AisleWidth.Value = AisleWidth.Value;
            system.RailDistance.Value = RailDistance.Value;
            system.RailsCount.Value = RailsCount.Value;
            system.HookChoice.Value = HookChoice.Value;
            system.HooksCount.Value = HooksCount.Value;
            system.ShelvingWidthLeft.Value = ShelvingWidthLeft.Value;
            system.ShelvingHeight.Value = ShelvingHeight.Value;
            system.DualShelving.Value = DualShelving.Value;
            system.ShelvingWidthRight.Value = ShelvingWidthRight.Value;
            system.FloorOption.Exists = Floor.Enabled.Value;
            system.FloorOption.Choice = Floor.FloorType.Value;
            system.FloorOption.Grooved = Floor.PreGrooved.Value;
            system.FrontRamp.Exists = FrontRamp.Enabled.Value;
            system.FrontRamp.Choice = FrontRamp.RampType.Value;
            system.FrontRamp.AntiSlipTape = FrontRamp.AntiSlipTape.Value;
            system.FrontRamp.AntiSlipPaint = FrontRamp.AntiSlipBlackPaint.Value;
            system.RearRamp.Exists = RearRamp.Enabled.Value;
            system.RearRamp.Choice = RearRamp.RampType.Value;
            system.RearRamp.AntiSlipTape = RearRamp.AntiSlipTape.Value;
            system.RearRamp.AntiSlipPaint = RearRamp.AntiSlipBlackPaint.Value;
        }

        private IEnumerable<IChoice> GetHookChoices()
        {
            // Each hook choice pairs a code value with a display label.
            yield return new Choice("56.401.492.01", "\"S\" Hook");
            yield return new Choice("D19.610.001", "\"J\" Hook");
        }
    }
}
