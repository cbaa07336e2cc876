/*
 * Backs the floor weight report window. Initialize binds a LoadComputation, builds the typical
 * load choices, and copies the model's current type and custom value into backing fields without
 * running the setters. After that, choosing a type or editing the custom value writes into the
 * model. UpdateData then rebuilds the rail rows and raises notifications, so the summary strings
 * are read again from the model. The print commands build a new report from the model as it is at
 * the time of the click.
 */
namespace Tortatia.LoadComputation
{
    using Foundation;
    using Foundation.Windows;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Utils.Core;

    public class FloorWeightReportViewModel : NotifyObject
    {
        /// <summary>
        /// Custom load text in the display unit of the current type, not in the pounds-based unit
        /// kept in the model.
        /// </summary>
        private string _customValue = "";
        private LoadComputation _loadComputation;
        private TypicalLoadChoice _selectedTypicalLoad;
        /// <summary>
        /// Stored inverted: CustomValueReadOnly negates it both on read and on write.
        /// </summary>
        private bool _customValueEnabled;
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand PrintCommand { get; }
        public DelegateCommand PrintPreviewCommand { get; }
        public ObservableCollection<TypicalLoadChoice> TypicalLoadChoices { get; } = new ObservableCollection<TypicalLoadChoice>();
        public ObservableCollection<RailLoadViewModel> RailLoads { get; } = new ObservableCollection<RailLoadViewModel>();
        public TypicalLoadChoice SelectedTypicalLoad
        {
            get => _selectedTypicalLoad;
            set
            {
                // Reference comparison, as TypicalLoadChoice has no equality of its own.
                if (_selectedTypicalLoad != value)
                {
                    _selectedTypicalLoad = value;

                    // On ne réagit pas si les données ne sont pas initialisées. Ca arrive au démarrage comme le constructeur n'appelle pas
                    // Initialize.
                    if (_loadComputation != null)
                        OnTypicalLoadChanged();
                }
            }
        }

        public string CustomValue
        {
            get => _customValue;
            set
            {
                // Skipping identical text avoids converting the same value into LiveLoadValue
                // again and rebuilding the rail rows.
                if (_customValue == value)
                    return;

                _customValue = value;
                // On ne réagit pas si les données ne sont pas initialisées. Ca arrive au démarrage comme le constructeur n'appelle pas Initialize.
                if (_loadComputation != null)
                    OnCustomValueChanged();
            }
        }
        /// <summary>
        /// Only OnTypicalLoadChanged sets it, after the model's type has changed, so it follows
        /// IsTypicalLoadEditable.
        /// </summary>
        public bool CustomValueReadOnly
        {
            get => !_customValueEnabled;
            private set
            {
                bool enabled = !value;
                if (_customValueEnabled == enabled)
                    return;
                _customValueEnabled = enabled;

                NotifyProperties("CustomValueReadOnly");
            }
        }
        /// <summary>
        /// Lengths are kept in inches and surfaces in square feet, and the Format helpers convert
        /// them to the active unit system. Every summary string is empty until Initialize runs.
        /// </summary>
        public string TypicalLoadSuffix => _loadComputation?.GetTypicalLoadSuffix() ?? "";
        public string SystemWidth => _loadComputation?.FormatMeasure(_loadComputation.GetTotalSystemWidth()) ?? "";
        public string RailsLength => _loadComputation?.FormatMeasure(_loadComputation.GetRailsLength()) ?? "";
        public string BearingLength => _loadComputation?.FormatMeasure(_loadComputation.GetBearingLength()) ?? "";
        public string LinearStorage => _loadComputation == null ? "" : _loadComputation.FormatMeasure(_loadComputation.GetLinearStorage().Fix());
        public string StorageSurface => _loadComputation?.FormatSurface("#,0", _loadComputation.GetStorageSurface()) ?? "";
        public string TotalShelves => _loadComputation?.GetTotalShelves().ToString() ?? "";
        public string SectionsCount => _loadComputation?.GetTotalSections().ToString() ?? "";
        public string DeadLoad => _loadComputation == null ? "" : Unit.FormatWeight(_loadComputation.DeadLoad);
        public string LiveLoad => _loadComputation == null ? "" : Unit.FormatWeight(_loadComputation.LiveLoad());
        public string TotalLoad => _loadComputation == null ? "" : Unit.FormatWeight(_loadComputation.TotalLoad());
        public string LoadPerSqFoot => _loadComputation?.GetLoadPerSqFootText() ?? "";
        public string MaxLinearLoad => _loadComputation == null ? "" : _loadComputation.FormatWeightOnMeasure(_loadComputation.MaxLinearLoad());
        public string LoadColumnHeader => 
            _loadComputation == null ? Globalization.GetText("Load") :
            string.Format(Globalization.GetText("Load ({0})"), Unit.WeightUnit.Suffix);
        public string LinearColumnHeader => 
            _loadComputation == null ? Globalization.GetText("Linear") :
            string.Format(Globalization.GetText("Linear ({0})"), _loadComputation.WeightOnMeasureUnit().Suffix);

        public FloorWeightReportViewModel()
        {
            CloseCommand = new DelegateCommand(() => UIService.CloseWindow(this, true));
            PrintCommand = new DelegateCommand(Print);
            PrintPreviewCommand = new DelegateCommand(PrintPreview);
        }

        public void Initialize(LoadComputation loadComputation)
        {
            _loadComputation = loadComputation;

            TypicalLoadChoices.Clear();
            // The labels show the fixed rates 35, 42 and 67 pounds per square foot, the same ones
            // SetTypicalLoad writes into LiveLoadValue, converted to the display unit; the custom
            // entries show only their unit.
            TypicalLoadChoices.Add(new TypicalLoadChoice(LoadComputation.TypicalLoadEnum.Library,
                string.Format(Globalization.GetText("Library: {0}"), loadComputation.FormatWeightOnSurface("#,0.###", 35))));
            TypicalLoadChoices.Add(new TypicalLoadChoice(LoadComputation.TypicalLoadEnum.Archive,
                string.Format(Globalization.GetText("Archive: {0}"), loadComputation.FormatWeightOnSurface("#,0.###", 42))));
            TypicalLoadChoices.Add(new TypicalLoadChoice(LoadComputation.TypicalLoadEnum.XRay,
                string.Format(Globalization.GetText("X-Ray: {0}"), loadComputation.FormatWeightOnSurface("#,0.###", 67))));
            TypicalLoadChoices.Add(new TypicalLoadChoice(LoadComputation.TypicalLoadEnum.CustomShelf, string.Format(Globalization.GetText("Custom: # {0} / shelf"), Unit.WeightUnit.Suffix)));
            TypicalLoadChoices.Add(new TypicalLoadChoice(LoadComputation.TypicalLoadEnum.CustomSection, string.Format(Globalization.GetText("Custom: # {0} / section"), Unit.WeightUnit.Suffix)));
            TypicalLoadChoices.Add(new TypicalLoadChoice(LoadComputation.TypicalLoadEnum.CustomLinear, string.Format(Globalization.GetText("Custom: # {0}"), loadComputation.WeightOnMeasureUnit().Suffix)));

            // Backing fields are set directly so that OnTypicalLoadChanged and
            // OnCustomValueChanged do not run during setup.
            _selectedTypicalLoad = TypicalLoadChoices.FirstOrDefault(c => c.Value == loadComputation.TypicalLoad);
            // Re-applying the current type normalizes LiveLoadValue: fixed types reset it to their
            // rate, and custom types recompute it from the present live load.
            _loadComputation.SetTypicalLoad(_selectedTypicalLoad.Value); // Ca devrait être écrit dans le modèle
            _customValue = loadComputation.ConvertTypicalLoadValue().SingleToString();
            _customValueEnabled = _loadComputation.IsTypicalLoadEditable();

            UpdateData();
        }

        /// <summary>
        /// SetTypicalLoad must run first, since it derives the new LiveLoadValue from the live load
        /// under the old type; the custom text and read-only state are read only afterwards. The
        /// text goes into the backing field rather than through CustomValue, so
        /// OnCustomValueChanged does not write the display value back, and the final notification
        /// refreshes it. Example: Library at 35 on 200 sq ft is 7000, so switching to CustomShelf
        /// with 50 shelves shows 140 per shelf.
        /// </summary>
        private void OnTypicalLoadChanged()
        {
            if (_selectedTypicalLoad == null)
                return;

            _loadComputation.SetTypicalLoad(_selectedTypicalLoad.Value);
            _customValue = _loadComputation.ConvertTypicalLoadValue().SingleToString();
            UpdateData();
            CustomValueReadOnly = !_loadComputation.IsTypicalLoadEditable();
            NotifyProperties("CustomValue", "TypicalLoadSuffix");
        }

        /// <summary>
        /// Parses the text, converts it from the display unit back to the stored unit of the
        /// current type, and stores it as LiveLoadValue, which every derived total reads.
        /// </summary>
        private void OnCustomValueChanged()
        {
            _loadComputation.LiveLoadValue = _loadComputation.UnConvertTypicalLoadValue(_customValue.StringToSingle());
            UpdateData();
        }

        /// <summary>
        /// RailLoadViewModel computes its strings when read, so replacing every row is what makes
        /// the rail grid show the new loads.
        /// </summary>
        private void UpdateData()
        {
            RailLoads.Clear();
            foreach (RailLoad loadComputationRailLoad in _loadComputation.RailLoads)
                RailLoads.Add(new RailLoadViewModel(loadComputationRailLoad, _loadComputation));
            NotifyProperties("SystemWidth", "RailsLength", "BearingLength", "LinearStorage", "StorageSurface", "TotalShelves", "SectionsCount",
                "DeadLoad", "LiveLoad", "TotalLoad", "LoadPerSqFoot", "MaxLinearLoad", "LoadColumnHeader", "LinearColumnHeader");
        }

        /// <summary>
        /// Errors from building or showing the report appear in an error box instead of leaving the
        /// command.
        /// </summary>
        private void Print()
        {
            try
            {
                new LoadComputationReport(_loadComputation).Print();
            }
            catch (Exception exception)
            {
                UIService.ShowError(exception.Message, Globalization.GetText("Error"));
            }
        }

        private void PrintPreview()
        {
            try
            {
                new LoadComputationReport(_loadComputation).Preview();
            }
            catch (Exception exception)
            {
                UIService.ShowError(exception.Message, Globalization.GetText("Error"));
            }
        }
    }

    /// <summary>
    /// Pairs a load type with the localized label shown in the choice list.
    /// </summary>
    public class TypicalLoadChoice
    {
        public LoadComputation.TypicalLoadEnum Value { get; }
        public string Description { get; }
        public TypicalLoadChoice(LoadComputation.TypicalLoadEnum value, string description)
        {
            Value = value;
            Description = description;
        }
    }

    /// <summary>
    /// One rail row; each property is computed from the RailLoad and the model when read.
    /// </summary>
    public class RailLoadViewModel
    {
        private readonly RailLoad _railLoad;
        private readonly LoadComputation _loadComputation;

        public RailLoadViewModel(RailLoad railLoad, LoadComputation loadComputation)
        {
            _railLoad = railLoad;
            _loadComputation = loadComputation;
        }

        public string Index => _railLoad.Index.ToString();
        public string Position => _loadComputation.FormatMeasure(_railLoad.Position);
        public string BearingWidth => _loadComputation.FormatMeasure(_railLoad.BearingWidth);
        /// <summary>
        /// Example: 0.25 is shown as 25.0%; with no digit before the point in the format, 0.005
        /// becomes .5%.
        /// </summary>
        public string Percent => string.Format("{0:.0%}", _railLoad.Percent());
        public string BearingRailLength => _loadComputation.FormatMeasure(_loadComputation.GetBearingLength());
        public string Load => Unit.FormatWeight(_railLoad.TotalLoad());
        public string LinearLoad => _loadComputation.FormatWeightOnMeasure(_railLoad.TotalLinearLoad());
    }
}
