/*
 * Editor view that shows one set of settings for a group of carriages. The constructor loads the
 * fields from the first carriage, fills the combo-box choices, then subscribes to the Mobile
 * checkbox so the lock choices are rebuilt whenever it changes. CreateControl lays the fields out
 * on a single tab. Save writes every field back to every carriage in the list, so editing several
 * carriages at once leaves them all with the same settings.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.SmartSpace
{
    public class CarriageView : View
    {
        List<Carriage> Carriages { get; }

        DataView<bool> DoubleFace { get; }

        CustomView<bool> FullBackPanel { get; }

        DataView<string> LockType { get; }

        DataView<bool> Mobile { get; }

        CustomView<float> ShelfDepth { get; }

        CustomView<ShelfSupportOption> ShelfSupport { get; }

        /// <summary>
        /// Read from the first carriage only. It is null when the list is empty or that carriage's
        /// system is not a SmartSpaceSystem.
        /// </summary>
        SmartSpaceSystem System => Carriages.FirstOrDefault()?.System as SmartSpaceSystem;

        public CarriageView(List<Carriage> carriages)
        {
            Carriages = carriages;
            Mobile = new DataView<bool> { Title = "Mobile" };
            DoubleFace = new DataView<bool> { Title = "Double Face" };
            FullBackPanel = new CustomView<bool>();
            ShelfSupport = new CustomView<ShelfSupportOption>();
            ShelfDepth = new CustomView<float>();
            LockType = new DataView<string> { Title = "Lock Type" };
            Load();
            // Double face cannot be edited when the first carriage's system is a BulkRak
            // SmartSpaceSystem.
            DoubleFace.Enabled = !(Carriages[0].System is SmartSpaceSystem smartSpaceSystem && smartSpaceSystem.IsBulkRak);
            // The choices depend on the loaded Mobile value and the first carriage's system, so
            // they are filled only after Load.
            InitializeChoices();
            InitializeEvents();
        }

        public override Control CreateControl()
        {
            var tab = new TabView();
            var layout = new TableLayout();
            FullBackPanel.CreateCheckBox("Full Back Panel");
            ShelfDepth.CreateComboBox<float>("Shelf Depth");
            ShelfSupport.CreateComboBox<ShelfSupportOption>("Shelf Support");
            // Rows hold three or four cells. The overridable settings put their Custom checkbox in
            // the first column, and the last row holds a single null cell.
            layout.SetContent(new ListOfList<Control>
            {
                { null, Mobile.CreateCheckBox(), null },
                { null, DoubleFace.CreateCheckBox(), null },
                { null, LockType.CreateLabelLeftAlign(), LockType.CreateComboBox() },
                { FullBackPanel.CustomCheckBox, FullBackPanel.Control, null, null },
                { ShelfDepth.CustomCheckBox, ShelfDepth.Label, ShelfDepth.Control, null },
                { ShelfSupport.CustomCheckBox, ShelfSupport.Label, ShelfSupport.Control, null },
                { new Control[1] }
            });
            tab.AddPage("General", layout);
            return tab;
        }

        /// <summary>
        /// For each overridable setting, both its Custom flag and its value are copied into each
        /// carriage.
        /// </summary>
        public void Save()
        {
            foreach (var carriage in Carriages)
            {
                carriage.IsMobile = Mobile.Value;
                carriage.IsDoubleFace = DoubleFace.Value;
                carriage.LockType = LockType.Value;
                carriage.FullBack.Custom = FullBackPanel.Custom.Value;
                carriage.FullBack.Value = FullBackPanel.Data.Value;
                carriage.ShelfDepth.Custom = ShelfDepth.Custom.Value;
                carriage.ShelfDepth.Value = ShelfDepth.Data.Value;
                carriage.ShelfSupportOption.Custom = ShelfSupport.Custom.Value;
                carriage.ShelfSupportOption.Value = ShelfSupport.Data.Value;
            }
        }

        IList<IChoice> GetLockChoices()
        {
            var choices = new List<IChoice> { new Choice("", "None") };
            // The two MED-Lock choices are added only when the system allows a lock for the
            // current Mobile value; otherwise the list holds only the "None" choice.
            if (System.CanHaveLockType(Mobile.Value))
            {
                choices.Add(new Choice("Left", "MED-Lock Left"));
                choices.Add(new Choice("Right", "MED-Lock Right"));
            }
            return choices;
        }

        IList<IChoice> GetShelfDepthChoices()
        {
            // Depth choices come from the first carriage's shelving: its available depths pass
            // through its own filter and are then turned into measure choices.
            var shelving = Carriages[0].System.Shelving();
            return Choices.GetMeasureChoices(
                shelving
                    .FilterDepths(shelving.GetAvailableDepths())
                    .ToList());
        }

        IList<IChoice> GetShelfSupportChoices()
        {
            return Carriages.FirstOrDefault()
                ?.System.Shelving()
                ?.GetAvailableShelfSupportOption()
                ?.Select(CreateShelfSupportChoice)
                .ToList();
        }

        void Load()
        {
            // Only the first carriage is read, because the loop breaks after one pass. An empty
            // list leaves every field at its default.
            foreach (var carriage in Carriages)
            {
                Mobile.Value = carriage.IsMobile;
                DoubleFace.Value = carriage.IsDoubleFace;
                LockType.Value = carriage.LockType;
                // Each Load call receives the Custom flag, the carriage's own value and the parent
                // value.
                FullBackPanel.Load(carriage.FullBack.Custom, carriage.FullBack.Value, carriage.FullBack.GetParentValue());
                ShelfDepth.Load(carriage.ShelfDepth.Custom, carriage.ShelfDepth.Value, carriage.ShelfDepth.GetParentValue());
                ShelfSupport.Load(carriage.ShelfSupportOption.Custom, carriage.ShelfSupportOption.Value, carriage.ShelfSupportOption.GetParentValue());
                break;
            }
        }

        static IChoice CreateShelfSupportChoice(ShelfSupportOption shelfSupportOption)
        {
            // Each shelf support option becomes a choice that carries its name and an image looked
            // up from its image link.
            return new Choice(shelfSupportOption, shelfSupportOption.Name, PackageManager.Instance.GetImage(shelfSupportOption.GetImageLink()));
        }

        void InitializeChoices()
        {
            ShelfDepth.SetChoices(GetShelfDepthChoices());
            ShelfSupport.SetChoices(GetShelfSupportChoices());
            LockType.SetChoices(GetLockChoices());
        }

        void InitializeEvents()
        {
            // Update runs once right away so the lock choices match the loaded Mobile value before
            // any change event fires.
            Mobile.ValueChanged += Update;
            Update();
        }

        void Update()
        {
            LockType.SetChoices(GetLockChoices());
        }
    }
}
