/*
 * Code-behind for an elevation view that connects its canvas to the view model's viewer and opens
 * an add menu when the view model asks for one. Setup runs once, either at once in the constructor
 * that takes a view model or at the first IElevationViewModel DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Wpf.Controls {

    /// <summary>
    /// Interaction logic for ElevationControl.xaml
    /// </summary>
    public partial class ElevationControl : UserControl {
      
      /// <summary>
      /// Null while the DataContext is missing or of another type.
      /// </summary>
      public IElevationViewModel ViewModel {
         get { return (this.DataContext as IElevationViewModel); }
         }

      
       public ElevationControl() {
           this.InitializeComponent();
           this.DataContextChanged += OnFirstViewModel;
       }

      private void OnFirstViewModel(object sender, DependencyPropertyChangedEventArgs e) {
          if (this.ViewModel == null) return;
          // Unsubscribing first makes After run only once, even if the DataContext is replaced
          // later.
          this.DataContextChanged -= OnFirstViewModel;
          After();
      }

      public ElevationControl(IElevationViewModel viewModel) {
           // The DataContext is set before InitializeComponent, so bindings see the view model
           // from the start.
           this.DataContext = viewModel;
           this.InitializeComponent();
           After();
      }

      /// <summary>
      /// Called after InitializeComponent so elevationCanvas exists. The parameterless constructor
      /// defers this call until the DataContext is an IElevationViewModel.
      /// </summary>
      private void After() {
          this.elevationCanvas.SetViewer(this.ViewModel.Viewer);
          this.ViewModel.AddChoiceRequested += ShowAddMenu;
      }

      private void ShowAddMenu() {
         var cm = (ContextMenu)this.Resources["AddMenu"];
         // The menu is a resource outside the visual tree and does not inherit the control's
         // DataContext, so it is given the same one here for its bindings.
         cm.DataContext = this.DataContext;
         cm.PlacementTarget = this.addButton;
         cm.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
         cm.IsOpen = true;
      }
    }
}
