/*
 * Wizard dialog for a tire storage application that keeps a TireWizardChoice and a preview of the
 * resulting RackNRoll16 system in step. Load copies the choice into the input views. Any change to
 * width, length, height, tire type or level count runs UpdateSystem. It refreshes the level
 * options, saves the inputs back into the choice, and rebuilds the system with
 * TireWizard.CreateSystem to show its tire count and overall size. Order in the constructor
 * matters: the choice is loaded before UpdateSystem first saves it, and the handlers are attached
 * last.
 */
using System;
using System.Collections.Generic;

using Foundation;
using Foundation.Windows;

using Tortatia.Products.RackNRoll;
using Tortatia.Objects;

namespace Tortatia.MoDraw.Wizards.Tire
{
    public class TireWizardView : WizardView
    {
        #region Properties


        public TireWizardChoice Choice { get; set; }

        #endregion Properties

        #region Members

        /// <summary>
        /// TireCount and the three System views are outputs set by UpdateSystem; of these, only
        /// TireCount is copied into the choice by Save.
        /// </summary>
        protected readonly DataView<int> LevelCount = new DataView<int>() { Title = "Levels" };
        protected readonly DataView<float> SpaceHeight = new DataView<float>() { Title = "Space Height" };
        protected readonly DataView<float> SpaceLength = new DataView<float>() { Title = "Space Length" };
        protected readonly DataView<float> SpaceWidth = new DataView<float>() { Title = "Space Width" };
        protected readonly DataView<float> SystemHeight = new DataView<float>() { Title = "System Height" };
        protected readonly DataView<float> SystemLength = new DataView<float>() { Title = "System Length" };
        protected readonly DataView<float> SystemWidth = new DataView<float>() { Title = "System Width" };
        protected readonly DataView<int> TireCount = new DataView<int>() { Title = "Tire Quantity (minimum)" };
        protected readonly DataView<string> TireType = new DataView<string>() { Title = "Tire Type" };

        #endregion Members

        #region Methods

        public TireWizardView(TireWizardChoice choice) : 
            base(
            "Tire Application",
            350, 350)
        {
            // Choice must be set before Load and the first UpdateSystem, which read and write it.
            Choice = choice;
            Load();
            InitializeChoices();
            InitializeView();
            InitializeInteraction();
        }

        public void Load()
        {
            SpaceWidth.Value = Choice.SpaceWidth;
            SpaceLength.Value = Choice.SpaceLength;
            SpaceHeight.Value = Choice.SpaceHeight;
            LevelCount.Value = Choice.Levels;
            TireType.Value = Choice.TireType;
            TireCount.Value = Choice.TireCount;
        }

        /// <summary>
        /// Copies the input views into Choice; UpdateSystem calls it before building so that
        /// TireWizard.CreateSystem sees the current selections.
        /// </summary>
        public override void Save()
        {
            Choice.SpaceWidth = SpaceWidth.Value;
            Choice.SpaceLength = SpaceLength.Value;
            Choice.SpaceHeight = SpaceHeight.Value;
            Choice.Levels = LevelCount.Value;
            Choice.TireType = TireType.Value;
            Choice.TireCount = TireCount.Value;
        }

        private void InitializeChoices()
        {
            // Width and length run from 36 to 720 and height from 96 to 720, all in steps of 12,
            // with big-dimension labels.
            SpaceWidth.SetChoices(Foundation.Choice.CreateDimensionsBig(Utils.Core.GenericService.GetFloats(36f, 720f, 12f)));
            SpaceLength.SetChoices(Foundation.Choice.CreateDimensionsBig(Utils.Core.GenericService.GetFloats(36f, 720f, 12f)));
            SpaceHeight.SetChoices(Foundation.Choice.CreateDimensionsBig(Utils.Core.GenericService.GetFloats(96f, 720f, 12f)));
            // Only the default tire is offered.
            TireType.SetChoices(new List<IChoice>() { new Foundation.Choice(StoredObjects.DefaultTire.Name, StoredObjects.DefaultTire.Description) });
            // Computes the first preview before any handler is attached, so the output views are
            // filled when the window opens.
            UpdateSystem();
        }

        private void InitializeInteraction()
        {
            TireType.ValueChanged += UpdateSystem;
            SpaceHeight.ValueChanged += UpdateSystem;
            LevelCount.ValueChanged += UpdateSystem;
            SpaceWidth.ValueChanged += UpdateSystem;
            SpaceLength.ValueChanged += UpdateSystem;
        }

        private void InitializeView()
        {
            ContentView.SetContent(new ListOfList<Control>()
            {
                { SpaceWidth.CreateLabel(), SpaceWidth.CreateComboBox() },
                { SpaceLength.CreateLabel(), SpaceLength.CreateComboBox() },
                { SpaceHeight.CreateLabel(), SpaceHeight.CreateComboBox() },
                { TireType.CreateLabel(), TireType.CreateComboBox() },
                { LevelCount.CreateLabel(), LevelCount.CreateComboBox() },
                { TireCount.CreateLabel(), TireCount.CreateValue() },
                { SystemWidth.CreateLabel(), SystemWidth.CreateMeasureBig() },
                { SystemLength.CreateLabel(), SystemLength.CreateMeasureBig() },
                { SystemHeight.CreateLabel(), SystemHeight.CreateMeasure() },
                new Control[1],
            });
        }

        private void UpdateSystem()
        {
            // Level options depend on tire type and space height, so they are refreshed before
            // saving; this is why changes to TireType and SpaceHeight trigger an update.
            IList<IChoice> levelCounts = TireWizardInfos.Instance.GetLevelCounts(TireType.Value, SpaceHeight.Value);
            LevelCount.SetChoices(levelCounts);
        
            Save();

            // Builds a full system from the saved choice to read its tire count and size.
            RackNRoll16System system = TireWizard.CreateSystem(Choice);
            TireCount.Value = system.TiredCount;
            SystemWidth.Value = system.GetSystemWidth();
            SystemLength.Value = system.GetSystemLength();
            // The reported height adds 4.375 to the shelving height; for 96 of shelving it shows
            // 100.375.
            SystemHeight.Value = 4.375f + system.GetShelvingHeight();
        }

        #endregion Methods
    }
}
