/*
 * Editable view model for a quote-pricing dialog that recomputes a summary whenever its inputs
 * change. Load receives a calculator delegate, two print delegates and the initial data, and
 * copies the data into private fields and wrapped line collections. Any percentage setter, a line
 * being added or removed, or an edit inside a line calls Recompute. Recompute rebuilds a fresh
 * GSA2Data snapshot, passes it to the calculator, and raises change notifications for every
 * derived property. Nothing is computed until Load has supplied the calculator, so Load must be
 * called before the view is used.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Foundation;
using Foundation.Windows;

namespace Tortatia.AddIns.GSA
{
    public class GSA2ViewModel : NotifyObject
    {
        /// <summary>
        /// Evaluated once, when the view model is constructed; it does not follow later permission
        /// changes.
        /// </summary>
        public bool CanEditConstants { get; } = Tortatia.MoClient.MoClientAccess.CanEditGSAConstants();

        public ProgressViewModel Progress { get; }

        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public DelegateCommand PrintDealerCommand { get; }
        public DelegateCommand PrintCustomerCommand { get; }
        public DelegateCommand AddOffScheduleCommand { get; }
        public DelegateCommand RemoveOffScheduleCommand { get; }
        public DelegateCommand AddTaxCommand { get; }
        public DelegateCommand RemoveTaxCommand { get; }

        //Header
        public string Contact { get; set; }
        /// <summary>
        /// Header fields have plain setters with no notification and no recompute; their values
        /// reach the calculator only through the next Apply.
        /// </summary>
        public string Distributor { get; set; }
        public string ProjectName { get; set; }
        public string QuoteNo { get; set; }
        public DateTime Date { get; set; }

        //Percentages
        public double Commission
        {
            get { return CurrentCommission; }
            // Every percentage setter writes its backing field before calling Recompute, so the
            // snapshot built by Recompute already holds the new value.
            set { CurrentCommission = value; Recompute(); }
        }

        public double AdminFee
        {
            get { return CurrentAdminFee; }
            set { CurrentAdminFee = value; Recompute(); }
        }

        public double MaterialIff
        {
            get { return CurrentMaterialIff; }
            set { CurrentMaterialIff = value; Recompute(); }
        }

        public double InstallIff
        {
            get { return CurrentInstallIff; }
            set { CurrentInstallIff = value; Recompute(); }
        }

        public double MaxOffSchedule
        {
            get { return CurrentMaxOffSchedule; }
            set { CurrentMaxOffSchedule = value; Recompute(); }
        }

        public double MinDiscount
        {
            get { return CurrentMinDiscount; }
            set { CurrentMinDiscount = value; Recompute(); }
        }

        //Off Schedule lines
        public ObservableCollection<GSA2LineViewModel> OffScheduleLines { get; }
        public ObservableCollection<GSA2LineViewModel> TaxLines { get; }

        public GSA2LineViewModel SelectedOffSchedule { get; set; }
        public GSA2LineViewModel SelectedTax { get; set; }

        //Summary (computed)
        public double ListPrice => Result.ListPrice;
        public double DiscountMoDraw => Result.DiscountMoDraw;
        public double DiscountedMaterial => Result.DiscountedMaterial;
        public double SteelSurcharge => Result.SteelSurcharge;
        public double Buyout => Result.Buyout;
        public double PaintUpcharge => Result.PaintUpcharge;
        public double NetPrice => Result.NetPrice;
        public double CommissionAmount => Result.Commission;
        public double AdminFeeAmount => Result.AdminFee;
        public double MaterialIffAmount => Result.MaterialIff;
        public double BeforeDiscount => Result.BeforeDiscount;
        public double AdjustedDiscount => Result.AdjustedDiscount;
        public double TortatiaMaterial => Result.TortatiaMaterial;
        public double Packaging => Result.Packaging;
        public double Freight => Result.Freight;
        public double Installation => Result.Installation;
        public double InstallationIffAmount => Result.InstallationIff;
        public double OffScheduleTotal => Result.OffScheduleTotal;
        public double TotalPurchase => Result.TotalPurchase;
        public double GrandTotal => Result.GrandTotal;

        public double OffRatio
        {
            get
            {
                // Without this guard an empty quote would give 0/0 = NaN, and MaxOffScheduleOk
                // would be false because any comparison with NaN fails.
                if (Result.TotalPurchase == 0)
                    return 0;
                // The ratio is a fraction, not a percent. For example, 2000 off schedule out of
                // 10000 total purchase gives 0.2.
                return Result.OffScheduleTotal / Result.TotalPurchase;
            }
        }

        /// <summary>
        /// Compares the fraction directly with MaxOffSchedule, so the limit must be stored in the
        /// same units: 0.2 &lt;= 0.25 passes.
        /// </summary>
        public bool MaxOffScheduleOk => OffRatio <= CurrentMaxOffSchedule;
        public bool MinDiscountOk => Result.AdjustedDiscount >= CurrentMinDiscount;

        public bool IsValid => Result.IsValid;
        public string ValidationMessage { get; private set; }

        public GSA2ViewModel()
        {
            Progress = new ProgressViewModel();
            SaveCommand = new DelegateCommand(Save);
            CancelCommand = new DelegateCommand(Cancel);
            // The print commands stay disabled while the last result is invalid; Recompute
            // re-queries them after each calculation.
            PrintDealerCommand = new DelegateCommand(PrintDealer, () => IsValid);
            PrintCustomerCommand = new DelegateCommand(PrintCustomer, () => IsValid);

            AddOffScheduleCommand = new DelegateCommand(AddOffSchedule);
            RemoveOffScheduleCommand = new DelegateCommand(RemoveOffSchedule);
            AddTaxCommand = new DelegateCommand(AddTax);
            RemoveTaxCommand = new DelegateCommand(RemoveTax);

            OffScheduleLines = new ObservableCollection<GSA2LineViewModel>();
            TaxLines = new ObservableCollection<GSA2LineViewModel>();
            // Both collections share one handler, so adding or removing a line in either list
            // triggers a recompute.
            OffScheduleLines.CollectionChanged += OnLinesChanged;
            TaxLines.CollectionChanged += OnLinesChanged;
        }

        public void Load(GSA2Data data, string projectName, string quoteNo, DateTime date,
                         Func<GSA2Data, GSA2Result> calculate, Action<GSA2Data> printDealer, Action<GSA2Data> printCustomer)
        {
            // Calculate is assigned before the lines are added, so each Add below fires
            // OnLinesChanged and recomputes with only the lines added so far. The final Recompute
            // call is the one that sees the complete data.
            Calculate = calculate;
            PrintDealerAction = printDealer;
            PrintCustomerAction = printCustomer;

            Contact = data.Contact;
            Distributor = data.Distributor;
            ProjectName = projectName;
            QuoteNo = quoteNo;
            Date = date;

            // Backing fields are written directly so that the six percentages do not trigger six
            // intermediate recomputes.
            CurrentCommission = data.Commission;
            CurrentAdminFee = data.AdminFee;
            CurrentMaterialIff = data.MaterialIff;
            CurrentInstallIff = data.InstallIff;
            CurrentMaxOffSchedule = data.MaxOffSchedule;
            CurrentMinDiscount = data.MinDiscount;

            foreach (var line in data.OffScheduleLines)
                OffScheduleLines.Add(Wrap(line));
            foreach (var line in data.TaxLines)
                TaxLines.Add(Wrap(line));

            Recompute();
            // Refreshes the header and percentage bindings, which have no notifying setters of
            // their own.
            NotifyAll();
        }

        public void Save(GSA2Data data)
        {
            // Writes the current edits into an object the caller supplies, in place of building a
            // new one.
            Apply(data);
        }

        private GSA2Data BuildData()
        {
            var data = new GSA2Data();
            Apply(data);
            return data;
        }

        private void Apply(GSA2Data data)
        {
            data.Contact = Contact;
            data.Distributor = Distributor;
            data.ProjectName = ProjectName;
            data.QuoteNo = QuoteNo;
            data.Date = Date;

            data.Commission = CurrentCommission;
            data.AdminFee = CurrentAdminFee;
            data.MaterialIff = CurrentMaterialIff;
            data.InstallIff = CurrentInstallIff;
            data.MaxOffSchedule = CurrentMaxOffSchedule;
            data.MinDiscount = CurrentMinDiscount;

            // Lines are copied through Unwrap, so the snapshot shares no line objects with the
            // editable collections.
            data.OffScheduleLines = OffScheduleLines.Select(Unwrap).ToList();
            data.TaxLines = TaxLines.Select(Unwrap).ToList();
        }

        private void Recompute()
        {
            // Before Load supplies a calculator, changes are ignored and Result keeps its default
            // instance.
            if (Calculate == null)
                return;

            Result = Calculate(BuildData());
            // Errors are joined one per line; a valid result shows a localized text instead.
            ValidationMessage = Result.IsValid ? Globalization.GetText("GSA.Validation.Valid") : string.Join(Environment.NewLine, Result.ValidationErrors);

            NotifyProperties(
                    nameof(ListPrice), nameof(DiscountMoDraw), nameof(DiscountedMaterial), nameof(SteelSurcharge), nameof(Buyout),
                    nameof(PaintUpcharge), nameof(NetPrice), nameof(CommissionAmount), nameof(AdminFeeAmount), nameof(MaterialIffAmount),
                    nameof(BeforeDiscount), nameof(AdjustedDiscount), nameof(TortatiaMaterial), nameof(Packaging), nameof(Freight),
                    nameof(Installation), nameof(InstallationIffAmount), nameof(OffScheduleTotal), nameof(TotalPurchase), nameof(GrandTotal),
                    nameof(OffRatio), nameof(MaxOffScheduleOk), nameof(MinDiscountOk), nameof(IsValid), nameof(ValidationMessage));

            // This is needed so bound print buttons re-evaluate IsValid after the result changes.
            PrintDealerCommand.RaiseCanExecuteChanged();
            PrintCustomerCommand.RaiseCanExecuteChanged();
        }

        private void OnLinesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Handlers are detached from removed lines so that later edits to a removed line no
            // longer trigger recalculation. New lines are hooked so that edits to their
            // Description or Amount recompute the summary.
            if (e.OldItems != null)
                foreach (GSA2LineViewModel line in e.OldItems) line.Changed -= Recompute;
            if (e.NewItems != null)
                foreach (GSA2LineViewModel line in e.NewItems) line.Changed += Recompute;
            Recompute();
        }

        private void AddOffSchedule()
        {
            // A new line starts with a "-" description and a zero amount, so adding it does not
            // change any totals.
            OffScheduleLines.Add(Wrap(new GSA2Line { Description = "-" }));
        }

        private void RemoveOffSchedule()
        {
            // Does nothing when no line is selected.
            if (SelectedOffSchedule != null)
                OffScheduleLines.Remove(SelectedOffSchedule);
        }

        private void AddTax()
        {
            TaxLines.Add(Wrap(new GSA2Line { Description = "-" }));
        }

        private void RemoveTax()
        {
            if (SelectedTax != null)
                TaxLines.Remove(SelectedTax);
        }

        private static GSA2LineViewModel Wrap(GSA2Line line)
        {
            return new GSA2LineViewModel { Description = line.Description, Amount = line.Amount };
        }

        private static GSA2Line Unwrap(GSA2LineViewModel line)
        {
            return new GSA2Line { Description = line.Description, Amount = line.Amount };
        }

        private void PrintDealer()
        {
            // IsValid is checked again here as well as in CanExecute. Each print receives a
            // freshly built snapshot of the current state.
            if (IsValid)
                PrintDealerAction?.Invoke(BuildData());
        }

        private void PrintCustomer()
        {
            if (IsValid)
                PrintCustomerAction?.Invoke(BuildData());
        }

        private void Save()
        {
            // Closes the window and passes true as the result; Cancel passes false.
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        /// <summary>
        /// Starts as an empty result so the summary getters can be read before the first
        /// calculation.
        /// </summary>
        private GSA2Result Result = new GSA2Result();

        private Func<GSA2Data, GSA2Result> Calculate;
        private Action<GSA2Data> PrintDealerAction;
        private Action<GSA2Data> PrintCustomerAction;

        private double CurrentCommission;
        private double CurrentAdminFee;
        private double CurrentMaterialIff;
        private double CurrentInstallIff;
        private double CurrentMaxOffSchedule;
        private double CurrentMinDiscount;
    }

    /// <summary>
    /// Editable line whose setters update the binding and then raise Changed. There is no equality
    /// check, so assigning an unchanged value still notifies and triggers a recompute in the owning
    /// view model.
    /// </summary>
    public class GSA2LineViewModel : NotifyObject
    {
        public event Action Changed;

        public string Description
        {
            get { return CurrentDescription; }
            set
            {
                CurrentDescription = value;
                NotifyProperties(nameof(Description));
                Changed?.Invoke();
            }
        }

        public double Amount
        {
            get { return CurrentAmount; }
            set
            {
                CurrentAmount = value;
                NotifyProperties(nameof(Amount));
                Changed?.Invoke();
            }
        }

        private string CurrentDescription;
        private double CurrentAmount;
    }
}
