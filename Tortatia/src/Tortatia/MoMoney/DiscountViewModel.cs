/*
 * Backs a discount dialog for a quote by wrapping a MoDrawDiscounts object. It shows the stored
 * fractional rates as percentages and the amounts as formatted text. Each rate or flag setter
 * writes through and reruns Calculate, which recalculates, rebuilds Details, revalidates and
 * raises change notifications for every derived property. Saving needs MoClientAccess.IsTortatia()
 * and, when a custom discount is on, a non-empty PA number.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Tortatia.MoMoney
{
    public class DiscountViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Only the BOM constructor sets this; the parameterless constructor leaves it null, so the
        /// members that read it depend on the BOM constructor.
        /// </summary>
        private readonly MoDrawDiscounts MoDrawDiscounts;
        public event PropertyChangedEventHandler PropertyChanged;

        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public ObservableCollection<Detail> Details { get; }

        public class Detail
        {
            public string ProductFamily { get; set; }
            public string Total { get; set; }
            public string Discount { get; set; }
        }

        public float BaseDiscount => MoDrawDiscounts.BaseDiscount;
        public float SecondTierDiscount => MoDrawDiscounts.SecondTierDiscount;

        /// <summary>
        /// Only users for whom MoClientAccess.IsTortatia() is true may override or save.
        /// </summary>
        public bool CanCustomize => MoClientAccess.IsTortatia();
        public bool IsCustomize => MoClientAccess.IsTortatia() && MoDrawDiscounts.CustomDiscount;

        public bool CustomDiscount
        {
            get => MoDrawDiscounts.CustomDiscount;
            set {
                MoDrawDiscounts.CustomDiscount = value;
                Calculate();
            }
        }

        public float NonElectricalDiscount
        {
            // Stored as a fraction and shown as a percentage, so 0.15 displays as 15.
            get => MoDrawDiscounts.DiscountValue * 100;
            set
            {
                // Entering 12.5 stores 0.125, then recalculates.
                MoDrawDiscounts.DiscountValue = value / 100;
                Calculate();
            }
        }

        public float ElectricalDiscount
        {
            get => MoDrawDiscounts.DiscountElectrical * 100;
            set
            {
                MoDrawDiscounts.DiscountElectrical = value / 100;
                Calculate();
            }
        }

        public string PANumberText
        {
            get => MoDrawDiscounts.PANumber;
            set
            {
                // A PA number change only revalidates; the discounts do not depend on it.
                MoDrawDiscounts.PANumber = value;
                Validate();
            }
        }

        /// <summary>
        /// This is a plain auto-property, so Validate raises its change notification by hand.
        /// </summary>
        public string ErrorText { get; set; }

        public float GlobalDiscount => MoDrawDiscounts.GlobalDiscount;
        public string DiscountedPriceText => UnitSystem.FormatCurrency(MoDrawDiscounts.DiscountedPrice);

        public string WeightText => UnitSystem.Weight.Format(MoDrawDiscounts.Weight, 1);
        public string SteelSurchargeWeightText => UnitSystem.Weight.Format(MoDrawDiscounts.SteelSurchargeWeight, 1);
        public string SteelSurchargePerLbText => UnitSystem.FormatCurrency(MoDrawDiscounts.SteelSurchargePerLb, 3);
        public string SteelSurchargeText => UnitSystem.FormatCurrency(MoDrawDiscounts.SteelSurcharge);

        public string ElectricalListPriceText => UnitSystem.FormatCurrency(MoDrawDiscounts.DiscountCollection.GetTotalLine("EL"));
        public string NonElectricalListPriceText => UnitSystem.FormatCurrency(MoDrawDiscounts.DiscountCollection.GetTotalExceptLine("EL"));

        public DiscountViewModel()
        {
            SaveCommand = new DelegateCommand(Save, CanSave);
            CancelCommand = new DelegateCommand(Cancel);
            Details = new ObservableCollection<Detail>();
        }

        public DiscountViewModel(BOM quote) : this()
        {
            MoDrawDiscounts = new MoDrawDiscounts(quote);
            MoDrawDiscounts.Load();
            // Each assignment goes through a setter that calls Calculate, so the constructor
            // recalculates several times; the percentage round trip writes back the values just
            // loaded.
            CustomDiscount = MoDrawDiscounts.CustomDiscount;
            ElectricalDiscount = MoDrawDiscounts.DiscountElectrical * 100;
            NonElectricalDiscount = MoDrawDiscounts.DiscountValue * 100;
            Calculate();
        }

        private bool CanSave()
        {
            if (!MoClientAccess.IsTortatia())
                return false;

            // With no custom discount, no PA number is required.
            if (!CustomDiscount) return true;

            if (string.IsNullOrEmpty(PANumberText))
                return false;

            return true;
        }

        private void Save()
        {
            MoDrawDiscounts.Save();
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        private void Validate()
        {
            if (CustomDiscount && string.IsNullOrEmpty(PANumberText))
                ErrorText = "Required";
            else
                ErrorText = "";
            OnPropertyChanged(nameof(ErrorText));
            // Makes the Save button re-query CanSave after the custom flag or the PA number
            // changes.
            SaveCommand.RaiseCanExecuteChanged();
        }

        private void Calculate()
        {
            // Runs first so that LoadDetails and the notified properties read fresh figures.
            MoDrawDiscounts.Calculate();
            LoadDetails();
            Validate();

            OnPropertyChanged(nameof(BaseDiscount));
            OnPropertyChanged(nameof(SecondTierDiscount));
            OnPropertyChanged(nameof(IsCustomize));
            OnPropertyChanged(nameof(ElectricalDiscount));
            OnPropertyChanged(nameof(NonElectricalDiscount));
            OnPropertyChanged(nameof(GlobalDiscount));
            OnPropertyChanged(nameof(DiscountedPriceText));
            OnPropertyChanged(nameof(WeightText));
            OnPropertyChanged(nameof(SteelSurchargePerLbText));
            OnPropertyChanged(nameof(SteelSurchargeText));
            OnPropertyChanged(nameof(SteelSurchargeWeightText));
            OnPropertyChanged(nameof(ElectricalListPriceText));
            OnPropertyChanged(nameof(NonElectricalListPriceText));
        }

        private void LoadDetails()
        {
            // Rows are rebuilt from scratch on every Calculate; Value is a fraction, so 0.125
            // shows as "12.50 %".
            Details.Clear();

            foreach (var discount in MoDrawDiscounts.DiscountCollection.Discounts)
            {
                Details.Add(new Detail {
                    ProductFamily = discount.Description(),
                    Total = string.Format("{0:0.00} $", discount.Total),
                    Discount = string.Format("{0:0.00} %", discount.Value * 100),
                });
            }
        }

        protected void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
