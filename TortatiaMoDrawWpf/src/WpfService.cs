/*
 * Implements the UI service with WPF. Initialize creates the Application, registers a WpfService
 * with UIService and forces software rendering on every window as it loads. OpenWindow picks a
 * window class from the view model's runtime type, sets the view model as DataContext and records
 * the pair in the static OpenedWindows map, which CloseWindow uses to set the result and close
 * that window. The message box methods translate between UIServiceButtons/UIServiceResult and the
 * WPF MessageBox types, and the Invoke methods run work on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Foundation.Windows;
using Tortatia.AddIns.GSA;
using Tortatia.LoadComputation;
using Tortatia.MoDraw.Main;
using static Tortatia.MoDraw.Main.QuoteProcess;
using Tortatia.MoDraw.Wpf.Controls;
using Tortatia.MoDraw.Views.Shared;
using Tortatia.MoDraw.Wpf.Windows;
using Tortatia.MoMoney;
using Tortatia.MoMoney2;
using Tortatia.MoSystems.Pullout;
using Tortatia.MoSystems.Stationary;
using Tortatia.Products.BulkNRoll;
using Tortatia.Products.BulkNRollGen2;
using Tortatia.Products.BulkRak;
using Tortatia.Products.DryCart;
using Tortatia.Products.FlatFileCabinet;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.GrowNRoll;
using Tortatia.Products.GrowRak;
using Tortatia.Products.HiBay;
using Tortatia.Products.HybriaCurve;
using Tortatia.Products.PersonalLocker;
using Tortatia.Products.Shared;
using Application = System.Windows.Application;
using Color = System.Drawing.Color;
using ColorDialog = System.Windows.Forms.ColorDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;
using ShelfWindow = Tortatia.MoDraw.Wpf.Windows.ShelfWindow;
using UIService = Foundation.Windows.UIService;
using Window = System.Windows.Window;

namespace Tortatia.MoDraw.Wpf
{
	public class WpfService : IUIService
	{
		/// <summary>
		/// Keyed by view model, so CloseWindow can find the window that shows it. An entry is
		/// removed when its window closes.
		/// </summary>
		private static Dictionary<object, Window> OpenedWindows { get; }

		static WpfService()
		{
			OpenedWindows = new Dictionary<object, Window>();
		}

		/// <summary>
		/// Call once: WPF allows one Application per AppDomain, so constructing a second one
		/// throws.
		/// </summary>
		public static void Initialize()
		{
			Application application = new Application();
			// Closing the last window does not end the application; it keeps running until
			// Shutdown is called.
			application.ShutdownMode = ShutdownMode.OnExplicitShutdown;

			UIService.Initialize(new WpfService());

			// The class handler fires on Loaded for every Window instance, not only those opened
			// through OpenWindow.
			EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent,
				new RoutedEventHandler(UseSoftwareRendering));
		}

		private static void UseSoftwareRendering(object sender, RoutedEventArgs e)
		{
			// Software rendering is supposedly slower but we get weird flicker on some computers

			var source = PresentationSource.FromVisual((Visual)sender) as HwndSource;

			// A window without an HWND has no HwndSource and keeps its default render mode.
			if (source != null)
			{
				source.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
			}
		}

		public bool? OpenWindow(object viewModel, bool modal)
		{
			// The first matching case wins. An unknown view model opens nothing and returns false,
			// the same value as a cancelled modal dialog.
			switch (viewModel) {
				case GrowRakViewModel grvm: return OpenWindow<GrowRakWindow>(grvm, modal);
				case StationaryViewModel svm: return OpenWindow<StationaryWindow>(svm, modal);
				case SlatWallAccessoryPickerViewModel sapvm: return OpenWindow<SlatWallAccessoryPickerWindow>(sapvm, modal);
				case StationaryBulkRakViewModel sbrvm: return OpenWindow<StationaryBulkRakWindow>(sbrvm, modal);
				case GreenRakViewModel grvm: return OpenWindow<GreenRakWindow>(grvm, modal);
				case BulkNRollViewModel bvm: return OpenWindow<BulkNRollWindow>(bvm, modal);
				case BulkNRollGen2ViewModel bvm: return OpenWindow<BulkNRollGen2Window>(bvm, modal);
				case GrowNRoll16ViewModel gvm: return OpenWindow<GrowNRoll16Window>(gvm, modal);
				case ShelfViewModel svm: return OpenWindow<ShelfWindow>(svm, modal);
				case DryCartViewModel dvm: return OpenWindow<DryCartWindow>(dvm, modal);
				case PulloutViewModel pvm: return OpenWindow<PulloutWindow>(pvm, modal);
				case HybriaCurveViewModel hvm: return OpenWindow<HybriaCurveWindow>(hvm, modal);
				case PersonalLockerViewModel pvm: return OpenWindow<PersonalLockerWindow>(pvm, modal);
				case FlatFileCabinetViewModel ffcvm: return OpenWindow<FlatFileWindow>(ffcvm, modal);
				case DiscountViewModel dvm: return OpenWindow<DiscountWindow>(dvm, modal);
				case QuoteViewModel qvm: return OpenWindow<QuoteWindow>(qvm, modal);
				case ReportQuoteViewModel rqvm: return OpenWindow<ReportQuoteWindow>(rqvm, modal);
				case LockedProjectsViewModel lpvm: return OpenWindow<LockedProjectsWindow>(lpvm, modal);
				case FreightRequestsViewModel frvm: return OpenWindow<FreightRequestsWindow>(frvm, modal);
				// Each closed generic type needs its own case; any other type argument falls to
				// default.
				case SelectChoiceViewModel<StatusEnum> sv: return OpenWindow<SelectChoiceWindow>(sv, modal);
				case SelectChoiceViewModel<RoleEnum> sv: return OpenWindow<SelectChoiceWindow>(sv, modal);
				case SelectChoiceViewModel<ShippingMethodEnum> sv: return OpenWindow<SelectChoiceWindow>(sv, modal);
				case SelectChoiceViewModel<GroupShelf> sv: return OpenWindow<SelectChoiceWindow>(sv, modal);
				case SelectTextViewModel stvm: return OpenWindow<SelectTextWindow>(stvm, modal);
				case SelectDoubleViewModel sdvm: return OpenWindow<SelectDoubleWindow>(sdvm, modal);
				case ProjectListViewModel plvm: return OpenWindow<ProjectListWindow>(plvm, modal);
				case MoMoneyViewModel mmvm: return OpenWindow<MoMoneyWindow>(mmvm, modal);
				case StationaryHiBayViewModel hbvm: return OpenWindow<HiBayWindow>(hbvm, modal);
				case GSA2ViewModel gvm: return OpenWindow<GSA2Window>(gvm, modal);
				case SelectColorViewModel scvm: return OpenWindow<SelectChoiceWindow>(scvm, modal);
				case FloorWeightReportViewModel fwrvm: return OpenWindow<FloorWeightReportWindow>(fwrvm, modal);
				case ConfirmReplaceViewModel crvm: return OpenWindow<ConfirmReplaceWindow>(crvm, modal);
				case MaterialSelectorViewModel msvm: return OpenWindow<MaterialSelectorWindow>(msvm, modal);
				case FindQuoteLineViewModel flvm: return OpenWindow<FindQuoteLineWindow>(flvm, modal);
				case MaterialConfiguratorViewModel mcvm: return OpenWindow<MaterialConfiguratorWindow>(mcvm, modal);
				case GroupShelfViewModel gsvm: return OpenWindow<GroupShelfWindow>(gsvm, modal);
				case ColumnLayoutViewModel clvm: return OpenWindow<ColumnLayoutWindow>(clvm, modal);
				default: return false;
			}
		}

		private bool? OpenWindow<TWindow>(object viewModel, bool modal) where TWindow : Window, new()
		{
			var window = new TWindow();
			window.DataContext = viewModel;

			// Add throws if this view model already has a tracked window, and it does so before
			// the new window is shown.
			OpenedWindows.Add(viewModel, window);
			window.Closed += (s, e) =>
			{
				// The identity check stops a late Closed event from removing an entry that now
				// maps to another window for the same view model.
				if (OpenedWindows.TryGetValue(viewModel, out var w) && w == window)
					OpenedWindows.Remove(viewModel);
			};

			if (modal)
			{
				var result = window.ShowDialog();

				// ShowDialog blocks until the window closes; a null DialogResult becomes false, so
				// only modeless calls return null.
				return result.GetValueOrDefault();
			}

			// Lets keyboard input reach a modeless WPF window when Windows Forms runs the message
			// loop.
			System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(window);

			window.Show();

			return null;
		}

		/// <summary>
		/// Does nothing for a view model with no open window.
		/// </summary>
		public void CloseWindow(object viewModel, bool? result)
		{
			Window window;
			if (OpenedWindows.TryGetValue(viewModel, out window))
			{
				try
				{
					// On a modal window, setting true or false closes it and ends the blocked
					// ShowDialog with that value; null leaves it open until Close, and OpenWindow
					// then reports false.
					window.DialogResult = result;
				}
				catch (InvalidOperationException)
				{
					// A modeless window has no dialog result; it is closed below.
				}
				window.Close();
				OpenedWindows.Remove(viewModel);
			}
		}

		/// <summary>
		/// Returns null on anything but OK, otherwise the chosen colour; the using block disposes
		/// the dialog on both paths.
		/// </summary>
		public Color? PickColor(Color current)
		{
			using (var dlg = new ColorDialog { Color = current })
			{
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;

				return dlg.Color;
			}
		}

		/// <summary>
		/// Null, or a value with no case, gives defaultButton; for example YesNo gives
		/// MessageBoxButton.YesNo.
		/// </summary>
		private static MessageBoxButton GetMessageBoxButton(UIServiceButtons? buttons, MessageBoxButton defaultButton)
		{
			if (!buttons.HasValue)
				return defaultButton;

			switch (buttons.Value)
			{
				case UIServiceButtons.OK: return MessageBoxButton.OK;
				case UIServiceButtons.YesNo: return MessageBoxButton.YesNo;
				case UIServiceButtons.YesNoCancel: return MessageBoxButton.YesNoCancel;
				case UIServiceButtons.OKCancel: return MessageBoxButton.OKCancel;
			}

			return defaultButton;
		}

		private static UIServiceResult GetResult(MessageBoxResult result)
		{
			switch (result)
			{
				case MessageBoxResult.OK: return UIServiceResult.OK;
				case MessageBoxResult.Yes: return UIServiceResult.Yes;
				case MessageBoxResult.No: return UIServiceResult.No;
				case MessageBoxResult.Cancel: return UIServiceResult.Cancel;
				// None and any other unmapped result come back as OK.
				default: return UIServiceResult.OK;
			}
		}

		/// <summary>
		/// defaultButtons chooses the buttons shown; when it is null, each Show method falls back
		/// to a single OK button.
		/// </summary>
		public UIServiceResult ShowInformation(string message, string caption, UIServiceButtons? defaultButtons = null)
		{
			MessageBoxButton messageBoxButton = GetMessageBoxButton(defaultButtons, MessageBoxButton.OK);

			MessageBoxResult result = MessageBox.Show(message, caption, messageBoxButton,
				MessageBoxImage.Information);

			return GetResult(result);
		}

		public UIServiceResult ShowWarning(string message, string caption, UIServiceButtons? defaultButtons = null)
		{
			MessageBoxButton messageBoxButton = GetMessageBoxButton(defaultButtons, MessageBoxButton.OK);

			MessageBoxResult result = MessageBox.Show(message, caption, messageBoxButton, MessageBoxImage.Warning);

			return GetResult(result);
		}

		public UIServiceResult ShowError(string message, string caption, UIServiceButtons? defaultButtons = null)
		{
			MessageBoxButton messageBoxButton = GetMessageBoxButton(defaultButtons, MessageBoxButton.OK);

			MessageBoxResult result = MessageBox.Show(message, caption, messageBoxButton, MessageBoxImage.Error);

			return GetResult(result);
		}

		public UIServiceResult ShowQuestion(string message, string caption, UIServiceButtons? defaultButtons = null)
		{
			// So with no buttons passed, a question shows only OK and always returns OK; YesNo
			// below gives a real choice.
			MessageBoxButton messageBoxButton = GetMessageBoxButton(defaultButtons, MessageBoxButton.OK);

			MessageBoxResult result = MessageBox.Show(message, caption, messageBoxButton, MessageBoxImage.Question);

			return GetResult(result);
		}

		/// <summary>
		/// Any answer other than Yes gives false.
		/// </summary>
		public bool YesNo(string message, string caption)
		{
			MessageBoxResult result = MessageBox.Show(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);

			return result == MessageBoxResult.Yes;
		}

		public void InvokeMain(Action action)
		{
			// Blocks the caller until the action finishes on the dispatcher thread and rethrows
			// its exceptions; with no Application the action is skipped.
			Application.Current?.Dispatcher?.Invoke(() => action());
		}

		public void InvokeMainAsync(Action action)
		{
			// Invoke only runs the lambda up to its first await, so it returns once the Task
			// exists; the Task is discarded, and the caller neither waits for action nor sees its
			// exceptions.
			Application.Current?.Dispatcher?.Invoke<Task>(async () =>
			{
				// Delay makes the lambda yield; the continuation resumes on the dispatcher thread,
				// where action then runs.
				await Task.Delay(1);
				action();
			});
		}

		/// <summary>
		/// Runs the action synchronously on the caller's thread; no progress UI is shown.
		/// </summary>
		public void ShowProgress(Action action)
		{
			action();
		}

		/// <summary>
		/// A new ElevationControl for each IElevationViewModel; null for any other view model.
		/// </summary>
		public object GetWpfControl(object viewModel)
		{
			switch (viewModel)
			{
				case IElevationViewModel evm: return new ElevationControl(evm);
				default: return null;
			}
		}
	}
}
