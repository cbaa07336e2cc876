/*
 * Backs a shelf properties dialog: the constructor builds the editable fields, then Initialize
 * binds them to one shelf of a group within a system, fills their choice lists and copies the
 * shelf's current values into them. The Save command writes every field back into that same Shelf
 * object and closes the window with true. Cancel closes it with false without writing to the
 * shelf. Shelf options are rebuilt whenever the shelf type or support changes, because their
 * choices depend on both. IsNew must be set before Initialize, since the choice setup reads it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Tortatia.Config;
using Tortatia.Configurator;
using Tortatia.MoClient;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDesigner.WinForms;
using Tortatia.Products;
using Tortatia.Products.Shared;
using MoDraw.Core;
using Foundation;
using static Foundation.Globalization;
using Foundation.Windows;
using Utils.Windows;
using Tortatia.MoSystems.Galrotor;

namespace Tortatia.Products.Shared
{
    public class ShelfViewModel
    {
        public string Title { get; set; }
        public bool IsNew { get; set; }

        public DataViewModel<string> ShelfType { get; }
        public DataViewModel<Shelf.ShelfSide> ShelfSide { get; }
        public CustomDataViewModel<ShelfSupportOption> ShelfSupport { get; }
        public CustomDataViewModel<ClosingSide.Side> ClosingSide { get; }
        public DataViewModel<float> Position { get; }
        public DataViewModel<int> Quantity { get; }
        public ShelfOptionsViewModel ShelfOptions { get; }
        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }

        private BaseSystem System { get; set; }
        private GroupShelf GroupShelf { get; set; }
        private Shelf Shelf { get; set; }
        private bool NeedBaseShelf { get; set; }

        /// <summary>
        /// Falls back to HOOKED when no support option is chosen or the option has no value, so
        /// shelf option choices can still be computed.
        /// </summary>
        private ShelfSupport.SupportType SupportType
        {
            get
            {
                return ShelfSupport.CurrentValue?.Value?.SupportType ?? Tortatia.Products.Shared.ShelfSupport.SupportType.HOOKED;
            }
        }

        public ShelfViewModel()
        {
            Title = SysString("Shelf Properties");
            ShelfType = new DataViewModel<string> { Title = SysString("Shelf Type") };
            ShelfSide = new DataViewModel<Shelf.ShelfSide> { Title = SysString("Shelf Side") };
            ShelfSupport = new CustomDataViewModel<ShelfSupportOption> { Title = SysString("Shelf Support") };
            ClosingSide = new CustomDataViewModel<ClosingSide.Side> { Title = SysString("Closing Side") };
            Position = new DataViewModel<float> { Title = SysString("Shelf Position") };
            Quantity = new DataViewModel<int> { Title = SysString("Quantity") };
            ShelfOptions = new ShelfOptionsViewModel();
            SaveCommand = new DelegateCommand(Save);
            CancelCommand = new DelegateCommand(Cancel);
        }

        /// <summary>
        /// Call after IsNew is set. Choices are filled before LoadData, so the loaded values go
        /// into lists that are already populated. NeedBaseShelf is worked out first because
        /// GetAvailableShelfs depends on it.
        /// </summary>
        public void Initialize(BaseSystem system, GroupShelf groupShelf, Shelf shelf)
        {
            System = system;
            GroupShelf = groupShelf;
            Shelf = shelf;
            NeedBaseShelf = groupShelf.NeedBaseShelf(shelf);

            Title = system.GetShelfEditorTitle();
            ShelfType.Title = system.GetShelfTypeTitle();
            ShelfSupport.Title = system.GetShelfSupportTitle();
            ShelfSide.Title = system.GetShelfSideTitle();
            Position.Title = system.GetShelfPositionTitle();

            InitilializeChoices();
            ShelfOptions.UpdateChoices(ShelfType.Value, SupportType);

            // Option choices depend on both the shelf type and the support type, so a change to
            // either one rebuilds them.
            ShelfType.ValueChanged += () => ShelfOptions.UpdateChoices(ShelfType.Value, SupportType);
            ShelfSupport.CurrentValue.ValueChanged += () => ShelfOptions.UpdateChoices(ShelfType.Value, SupportType);

            LoadData();
        }

        private void LoadData()
        {
            ShelfType.Value = Shelf.ShelfType;
            ShelfSide.Value = Shelf.Side;
            ShelfSupport.Load(Shelf.ShelfSupportOption);
            ClosingSide.Load(Shelf.ClosingSide);
            Position.Value = Shelf.Position;

            ShelfOptions.Load(System, Shelf);
        }

        /// <summary>
        /// Writes into the Shelf passed to Initialize. Support and closing side are saved through
        /// the shelf's existing option objects.
        /// </summary>
        private void SaveData()
        {
            Shelf.ShelfType = ShelfType.Value;
            Shelf.Side = ShelfSide.Value;
            ShelfSupport.Save(Shelf.ShelfSupportOption);
            ClosingSide.Save(Shelf.ClosingSide);
            Shelf.Position = Position.Value;

            ShelfOptions.Save(System, Shelf);
        }

        private void InitilializeChoices()
        {
            // Quantity is shown only when adding new shelves. The position list also depends on
            // IsNew and on the shelf's stored support option, not on the support chosen in the
            // dialog.
            Quantity.Visible = IsNew;
            ShelfType.SetChoices(ChoiceHelper.GetShelfs(GetAvailableShelfs()));
            Position.SetChoices(ChoiceHelper.GetShelfPositions(Shelf.ShelfSupportOption.Value, IsNew));
            Quantity.SetChoices(ChoiceHelper.GetIntegerChoices(1, 20));
            ShelfSide.SetChoices(ChoiceHelper.GetShelfSides(GroupShelf, Shelf));
            ShelfSupport.CurrentValue.SetChoices(ChoiceHelper.GetShelfSupports(System, Shelf));
            ClosingSide.CurrentValue.SetChoices(ChoiceHelper.GetClosingSides());
        }

        private IEnumerable<Shelf> GetAvailableShelfs()
        {
            var shelfs = System.Shelving().GetAvailableShelfs();

            // When the group requires a base shelf for this shelf, only base shelf types are
            // offered.
            if (NeedBaseShelf)
                return AbstractShelving.GetBaseShelfs(System, shelfs);
            else
                return shelfs;
        }

        private void Save()
        {
            SaveData();
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }
    }
}
