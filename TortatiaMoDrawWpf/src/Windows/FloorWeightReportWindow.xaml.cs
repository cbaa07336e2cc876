/*
 * Moves keyboard focus into the custom value text box whenever the bound floor weight view model
 * turns its CustomValueReadOnly flag off. It does this by following DataContext changes and
 * hooking each view model's PropertyChanged event.
 */
using System.ComponentModel;
using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Display a floor weight
    /// </summary>
    public partial class FloorWeightReportWindow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FloorWeightReportWindow()
        {
            InitializeComponent();
            
            // Listening for DataContext changes lets the window track every view model assigned
            // later, not only the first.
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhooking the old view model stops a replaced one from still moving focus here.
            if (e.OldValue is LoadComputation.FloorWeightReportViewModel oldVm)
                oldVm.PropertyChanged -= OnViewModelPropertyChanged;
            if (e.NewValue is LoadComputation.FloorWeightReportViewModel newVm)
                newVm.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(LoadComputation.FloorWeightReportViewModel.CustomValueReadOnly))
                return;

            var vm = (LoadComputation.FloorWeightReportViewModel)sender;
            if (!vm.CustomValueReadOnly)
            {
                // BeginInvoke queues the focus call to run after the current property change
                // handling finishes.
                Dispatcher.BeginInvoke((System.Func<bool>)(() =>
                {
                    return CustomValueTextBox.Focus();
                }));
            }
        }
    }
}
