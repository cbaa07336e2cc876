/*
 * Drives the elevation view. It keeps the visible main systems of the current room and the
 * elevation contexts of the selected system, and tracks the current pair. Its shelf commands act
 * on the slat-wall accessory selected in the shared SlatWallEditor when there is one, and
 * otherwise on the current group shelf. Changing the system rebuilds the context list. Changing
 * the context selects it, sets a new ElevationSystemRefGroup as the viewer's main object,
 * refreshes bindings and redraws. User selection changes go through TryUndo so that one change
 * makes one undo entry, and Initialize fills systems before contexts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
	public class ElevationViewModel : IElevationViewModel, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public Viewer Viewer { get; }

		/// <summary>
		/// Held only while NotifyChanged raises IsDoubleFace, so a binding that writes the value
		/// back during that refresh is ignored by the setter and by UpdateDoubleFace.
		/// </summary>
		public LockingService DoubleFaceLock { get; } = new LockingService();

		public Action UpdateFormEvent { get; set; }

		public ObservableCollection<SystemRef> SystemRefs { get; } = new ObservableCollection<SystemRef>();

		public ObservableCollection<ElevationContext> ElevationContexts { get; } = new ObservableCollection<ElevationContext>();

		public ElevationSystemRefGroup ElevationSystemRefGroup { get; set; }

		private readonly DelegateCommand _addShelfCommand;

		/// <summary>
		/// Recomputed on every read, so bound controls learn of a change only when NotifyChanged
		/// raises it.
		/// </summary>
		public bool CanEdit => CanEditElevation(GetCurrentGroupShelf());

		public bool HasDoubleFace => CurrentElevationContext?.HasDoubleFace() ?? false;

		/// <summary>
		/// True when the current section has at least one slat-wall panel; Add uses it to choose
		/// between adding a shelf directly and asking the view for a choice.
		/// </summary>
		public bool HasSlatWall => SlatWallCommand.GetPanels(GetCurrentSection()).Any();

		/// <summary>
		/// The armed accessory lives on the SlatWallEditor singleton rather than on this instance;
		/// the setter ignores no-op assignments and otherwise notifies and redraws.
		/// </summary>
		public SlatWallAccessory ArmedSlatWallAccessory
		{
			get => SlatWallEditor.Instance.Armed;
			set
			{
				if (SlatWallEditor.Instance.Armed == value)
					return;
				SlatWallEditor.Instance.Armed = value;
				OnPropertyChanged(nameof(ArmedSlatWallAccessory));
				Viewer?.Redraw();
			}
		}

		/// <summary>
		/// Raised by Add only when the section has a slat wall, leaving it to the view to let the
		/// user pick what to add.
		/// </summary>
		public event Action AddChoiceRequested;

		public bool IsDoubleFace
		{
			get => CurrentElevationContext?.IsDoubleFace() ?? false;
			set
			{
				if (DoubleFaceLock.IsLocked())
					return;
				UpdateDoubleFace(value);
			}
		}

		private readonly DelegateCommand _modifyShelfCommand;
		private readonly DelegateCommand _deleteShelfCommand;
		private readonly DelegateCommand _upShelfCommand;
		private readonly DelegateCommand _downShelfCommand;
		private readonly DelegateCommand _addSlatWallAccessoryCommand;
		private readonly DelegateCommand _addCommand;

		public ICommand AddShelfCommand => _addShelfCommand;

		public ICommand ModifyShelfCommand => _modifyShelfCommand;

		public ICommand DeleteShelfCommand => _deleteShelfCommand;

		public ICommand UpShelfCommand => _upShelfCommand;

		public ICommand DownShelfCommand => _downShelfCommand;

		public ICommand AddSlatWallAccessoryCommand => _addSlatWallAccessoryCommand;

		public ICommand AddCommand => _addCommand;

		/// <summary>
		/// Non-null while TryUndo runs an action, so nested changes inside it, such as the context
		/// reset caused by a system change, join that entry instead of creating their own.
		/// </summary>
		private ElevationViewChangeUndoAction undoAction;
		/// <summary>
		/// Set by SelectCurrent so that programmatic selections create no undo entry at all.
		/// </summary>
		private bool undoDeactivated;

		public SystemRef CurrentSystemRef
		{
			get => currentSystemRef;
			set
			{
				if (currentSystemRef == value)
					return;
				// Setting the system refills ElevationContexts, which can also change
				// CurrentElevationContext inside this same undo scope.
				TryUndo(() =>
				{
					currentSystemRef = value;
					OnCurrentSystemRefChanged();
					OnPropertyChanged(nameof(CurrentSystemRef));
				});
			}
		}

		public ElevationContext CurrentElevationContext
		{
			get => currentElevationContext;
			set
			{
				if (currentElevationContext == value)
					return;
				TryUndo(() =>
				{
					currentElevationContext = value;
					OnCurrentElevationContextChanged();
					OnPropertyChanged(nameof(CurrentElevationContext));
				});
			}
		}

		private SystemRef currentSystemRef;
		private ElevationContext currentElevationContext;

		/// <summary>
		/// Add shelf is gated by CanEdit and the four selection commands by CanModifySelection. The
		/// accessory picker needs only document edit rights, and the SelectionChanged handler
		/// refreshes the selection commands because their check depends on whether an accessory is
		/// selected.
		/// </summary>
		public ElevationViewModel()
		{
			Viewer = new ElevationViewer(this);
			_addShelfCommand = new DelegateCommand(AddShelf, () => CanEdit);
			_modifyShelfCommand = new DelegateCommand(ModifyShelf, CanModifySelection);
			_deleteShelfCommand = new DelegateCommand(DeleteShelf, CanModifySelection);
			_upShelfCommand = new DelegateCommand(UpShelf, CanModifySelection);
			_downShelfCommand = new DelegateCommand(DownShelf, CanModifySelection);
			_addSlatWallAccessoryCommand = new DelegateCommand(AddSlatWallAccessory, MoClientAccess.CanEditDocument);
			_addCommand = new DelegateCommand(Add, CanAdd);
			SlatWallEditor.Instance.SelectionChanged += () =>
			{
				_modifyShelfCommand.RaiseCanExecuteChanged();
				_deleteShelfCommand.RaiseCanExecuteChanged();
				_upShelfCommand.RaiseCanExecuteChanged();
				_downShelfCommand.RaiseCanExecuteChanged();
			};
		}

		private void Add()
		{
			if (!HasSlatWall)
			{
				AddShelf();
				return;
			}
			AddChoiceRequested?.Invoke();
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is true when the shelf is editable, or when a
		/// slat wall exists and the document is editable.
		/// </summary>
		private bool CanAdd() => CanEdit || HasSlatWall && MoClientAccess.CanEditDocument();

		/// <summary>
		/// A selected slat-wall accessory needs only document edit rights; without one the current
		/// group shelf must be editable.
		/// </summary>
		private bool CanModifySelection()
		{
			if (SlatWallEditor.Instance.HasSelection)
				return MoClientAccess.CanEditDocument();
			return CanEdit;
		}

		public GroupShelf GetCurrentGroupShelf() => GetCurrentGroupShelf(GetCurrentSystem());

		/// <summary>
		/// The system is set first because its change handler resets the context; the given context
		/// is then applied over that reset.
		/// </summary>
		public void SelectCurrent(SystemRef systemRef, ElevationContext elevationContext)
		{
			undoDeactivated = true;
			CurrentSystemRef = systemRef;
			CurrentElevationContext = elevationContext;
			undoDeactivated = false;
		}

		/// <summary>
		/// A slat-wall selection takes priority and is deleted through the current tool; otherwise
		/// the group shelf's selected shelf is removed.
		/// </summary>
		public void DeleteShelf()
		{
			if (SlatWallEditor.Instance.HasSelection)
				Delete();
			else
				DeleteSelectedShelf(GetCurrentGroupShelf());
		}

		public void ModifyShelf()
		{
			if (SlatWallEditor.Instance.HasSelection)
			{
				ReplaceSlatWallAccessory();
				return;
			}
			var (system, groupShelf) = GetSystemAndGroupShelf();
			ModifyShelf(system, groupShelf);
		}

		public void AddShelf()
		{
			var (system, groupShelf) = GetSystemAndGroupShelf();
			AddShelf(system, groupShelf);
		}

		/// <summary>
		/// DownShelf and UpShelf move the selected accessory by -1 or +1 through
		/// ShiftSlatWallAccessory, or else move the shelf within the current section.
		/// </summary>
		public void DownShelf()
		{
			if (SlatWallEditor.Instance.HasSelection)
			{
				ShiftSlatWallAccessory(-1);
				return;
			}
			var section = GetCurrentSection();
			var groupShelf = GetCurrentGroupShelf();
			DownShelf(section, groupShelf);
		}

		public void UpShelf()
		{
			if (SlatWallEditor.Instance.HasSelection)
			{
				ShiftSlatWallAccessory(+1);
				return;
			}
			var section = GetCurrentSection();
			var groupShelf = GetCurrentGroupShelf();
			UpShelf(section, groupShelf);
		}

		public void Initialize()
		{
			InitializeSystems();
			InitializeElevationContexts();
		}

		/// <summary>
		/// Keeps the current context if it is still in the refilled list, and otherwise takes the
		/// first one, which is null when the list is empty. When the current context was null, the
		/// new one's change handler does the redraw instead of the last line.
		/// </summary>
		public void InitializeElevationContexts()
		{
			ElevationContexts.Clear();
			foreach (var elevationContext in GetElevationContexts())
			{
				ElevationContexts.Add(elevationContext);
			}
			if (CurrentElevationContext == null)
			{
				CurrentElevationContext = ElevationContexts.FirstOrDefault();
				return;
			}
			if (!ElevationContexts.Contains(CurrentElevationContext))
			{
				CurrentElevationContext = ElevationContexts.FirstOrDefault();
			}
			Viewer?.Redraw();
		}

		/// <summary>
		/// Refills from the visible main systems and reselects the first one, without undo, when
		/// none is current or the current one is no longer listed; the current context is passed
		/// along unchanged.
		/// </summary>
		public void InitializeSystems()
		{
			SystemRefs.Clear();
			foreach (var systemRef in GetSystemRefs())
			{
				SystemRefs.Add(systemRef);
			}
			if (CurrentSystemRef == null)
			{
				SelectCurrent(SystemRefs.FirstOrDefault(), CurrentElevationContext);
			}
			else if (!SystemRefs.Contains(CurrentSystemRef))
			{
				SelectCurrent(SystemRefs.FirstOrDefault(), CurrentElevationContext);
			}
		}

		public void Delete() => CurrentTool()?.Delete();

		public SystemRef GetSystemRef() => ElevationSystemRefGroup?.GetSystemRef();

		/// <summary>
		/// Null is ignored. The system's elevation utility is first reset to its default context,
		/// and that context is then selected together with the system.
		/// </summary>
		public void SelectElevationSystem(SystemRef systemRef)
		{
			if (systemRef == null)
				return;
			var system = SystemRef.GetCoreSystem<CoreSystem>(systemRef);
			system.GetElevationUtility().SetDefaultContext();
			var context = system.GetElevationUtility().CurrentContext;
			SelectCurrent(systemRef, context);
		}

		/// <summary>
		/// Does nothing without a current group shelf and section, or while the refresh lock is
		/// held. The first lambda makes the change inside the group-shelf undo action. The second
		/// reconfigures the shelf id for the section, refreshes the context's DisplayName, bindings
		/// and commands, then zooms to fit and redraws.
		/// </summary>
		public void UpdateDoubleFace(bool value)
		{
			var groupShelf = GetCurrentGroupShelf();
			var section = GetCurrentSection();
			if (groupShelf == null)
				return;
			if (section == null)
				return;
			if (DoubleFaceLock.IsLocked())
				return;
			GroupShelfUndoAction.Do(groupShelf,
				() =>
				{
					groupShelf.ChangeDoubleFace(value);
					return true;
				},
				() =>
				{
					groupShelf.ConfigureId(section);
					CurrentElevationContext?.OnPropertyChanged("DisplayName");
					NotifyChanged();
					Viewer?.ZoomFit();
					Viewer?.Redraw();
				});
		}

		/// <summary>
		/// Uses the first slat panel of the current section and presets the picker with the armed
		/// accessory; a confirmed pick goes through the property setter, so it notifies and
		/// redraws.
		/// </summary>
		private void AddSlatWallAccessory()
		{
			var panel = SlatWallCommand.GetPanels(GetCurrentSection()).FirstOrDefault()?.CreateSlatPanel();
			if (panel == null)
				return;
			var vm = new SlatWallAccessoryPickerViewModel();
			vm.Initialize(panel, ArmedSlatWallAccessory);
			if (!UIService.OpenWindow(vm))
				return;
			ArmedSlatWallAccessory = vm.Selected;
		}

		/// <summary>
		/// Needs both a selected panel and a placement; the shift runs inside a slat-wall undo
		/// action on that panel.
		/// </summary>
		private void ShiftSlatWallAccessory(int delta)
		{
			var editor = SlatWallEditor.Instance;
			var panel = editor.SelectedPanel;
			var placement = editor.Selected;
			if (panel == null || placement == null)
				return;
			SlatWallUndoAction.Do(panel,
				() => SlatWallCommand.Shift(panel.CreateSlatPanel(), panel.SlatWallAccessories,
					placement, delta));
			MoDrawMain.Instance.Redraw();
		}

		/// <summary>
		/// Returns quietly when the picker is cancelled or when the pick is null or equal to the
		/// current accessory.
		/// </summary>
		private void ReplaceSlatWallAccessory()
		{
			var editor = SlatWallEditor.Instance;
			var panel = editor.SelectedPanel;
			var placement = editor.Selected;
			var slatPanel = panel?.CreateSlatPanel();
			if (slatPanel == null || placement == null)
				return;
			var vm = new SlatWallAccessoryPickerViewModel();
			vm.Initialize(slatPanel, placement.GetAccessory());
			if (!UIService.OpenWindow(vm))
				return;
			var accessory = vm.Selected;
			if (accessory == null || accessory == placement.GetAccessory())
				return;

			// Set inside the undo lambda because that is the only place the outcome of Replace is
			// known; when Replace returns null the lambda returns false and the user gets a
			// warning.
			var replaced = false;
			SlatWallUndoAction.Do(panel, () =>
			{
				var replacement = SlatWallCommand.Replace(slatPanel, panel.SlatWallAccessories, placement, accessory);
				if (replacement == null)
					return false;
				// Moves the editor selection onto the new placement so that later edits target it.
				editor.Select(panel, replacement);
				replaced = true;
				return true;
			});
			if (!replaced)
			{
				UIService.ShowWarning(Globalization.GetText("SlatWall.ReplaceRefused"),
					Globalization.GetText("Slat Wall Accessories"));
				return;
			}
			MoDrawMain.Instance.Redraw();
		}

		private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnCurrentSystemRefChanged()
		{
			InitializeElevationContexts();
		}

		/// <summary>
		/// A null context is ignored, so clearing the selection leaves the viewer showing what it
		/// had.
		/// </summary>
		private void OnCurrentElevationContextChanged()
		{
			if (CurrentElevationContext == null)
				return;
			CurrentElevationContext.Select();
			InitializeElevationSystemRefGroup();
			NotifyChanged();
			Viewer?.ZoomFit();
			Viewer?.Redraw();
		}

		/// <summary>
		/// Raises every derived property and refreshes every command's CanExecute, because all of
		/// them depend on the current system, context and group shelf.
		/// </summary>
		private void NotifyChanged()
		{
			OnPropertyChanged(nameof(CanEdit));
			OnPropertyChanged(nameof(HasSlatWall));
			OnPropertyChanged(nameof(HasDoubleFace));
			// The lock stops the write-back from a bound double-face control, during this
			// notification, from reaching UpdateDoubleFace.
			DoubleFaceLock.Lock();
			OnPropertyChanged(nameof(IsDoubleFace));
			DoubleFaceLock.Unlock();
			_addCommand.RaiseCanExecuteChanged();
			_addShelfCommand.RaiseCanExecuteChanged();
			_modifyShelfCommand.RaiseCanExecuteChanged();
			_deleteShelfCommand.RaiseCanExecuteChanged();
			_upShelfCommand.RaiseCanExecuteChanged();
			_downShelfCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Null when the viewer's tool is not an ElevationTool2D, which makes Delete a no-op.
		/// </summary>
		private ElevationTool2D CurrentTool() => Viewer.Tool as ElevationTool2D;

		private void DeleteSelectedShelf(GroupShelf currentGroupShelf)
		{
			if (currentGroupShelf == null)
				return;
			var currentShelf = currentGroupShelf.SelectedShelf;
			if (currentShelf == null)
				return;
			currentGroupShelf.DeleteShelf(currentShelf);
			MoDrawMain.Instance.Redraw();
		}

		private List<ElevationContext> GetElevationContexts(CoreSystem system)
		{
			if (system == null)
				return new List<ElevationContext>();
			return system.GetElevationUtility().Contexts.ToList();
		}

		/// <summary>
		/// Applies the edit to the selected shelf and then reconfigures that shelf before the
		/// redraw.
		/// </summary>
		private void ModifyShelf(BaseSystem system, GroupShelf groupShelf)
		{
			var shelf = groupShelf.SelectedShelf;
			if (shelf == null)
				return;
			groupShelf.ModifyShelf(system, shelf);
			shelf.Configure();
			MoDrawMain.Instance.Redraw();
		}

		/// <summary>
		/// A null section skips both the move and the redraw; a null group shelf skips only the
		/// move.
		/// </summary>
		private void UpShelf(Section section, GroupShelf groupShelf)
		{
			if (section == null)
				return;
			groupShelf?.UpShelf(section);
			MoDrawMain.Instance.Redraw();
		}

		private void DownShelf(Section section, GroupShelf groupShelf)
		{
			if (section == null)
				return;
			groupShelf?.DownShelf(section);
			MoDrawMain.Instance.Redraw();
		}

		/// <summary>
		/// Main systems of the project's current room, filtered by the project's visibility check.
		/// </summary>
		private IEnumerable<SystemRef> GetSystemRefs()
		{
			var project = MoDrawMain.Instance.Project;
			return project.CurrentRoom.GetMainSystems().Where(project.IsSystemVisible);
		}

		private GroupShelf GetCurrentGroupShelf(CoreSystem system) =>
			system?.GetElevationUtility()?.GetCurrentGroupShelf();

		private Section GetCurrentSection(CoreSystem system) =>
			system?.GetElevationUtility()?.GetCurrentSection();

		/// <summary>
		/// Editable only with a group shelf that reports IsModifiable and with document edit
		/// rights.
		/// </summary>
		private bool CanEditElevation(GroupShelf groupShelf) =>
			groupShelf != null && groupShelf.IsModifiable && MoClientAccess.CanEditDocument();

		private void AddShelf(BaseSystem system, GroupShelf groupShelf)
		{
			if (system == null || groupShelf == null)
				return;
			groupShelf.NewShelf(system);
			MoDrawMain.Instance.Redraw();
			MoDrawMain.Instance.Redraw();
		}

		/// <summary>
		/// A null ref gives null; T picks the type requested from SystemRef.GetCoreSystem, such as
		/// CoreSystem or BaseSystem.
		/// </summary>
		private T GetCurrentSystem<T>(SystemRef systemRef) where T : class =>
			systemRef == null ? null : SystemRef.GetCoreSystem<T>(systemRef);

		private CoreSystem GetCurrentSystem() => GetCurrentSystem<CoreSystem>(CurrentSystemRef);

		private T GetCurrentSystem<T>() where T : class => GetCurrentSystem<T>(CurrentSystemRef);

		private Section GetCurrentSection() => GetCurrentSection(GetCurrentSystem());

		private (BaseSystem system, GroupShelf groupShelf) GetSystemAndGroupShelf()
		{
			var system = GetCurrentSystem<BaseSystem>();
			var groupShelf = GetCurrentGroupShelf();
			return (system, groupShelf);
		}

		private List<ElevationContext> GetElevationContexts() =>
			GetElevationContexts(GetCurrentSystem()) ?? new List<ElevationContext>();

		/// <summary>
		/// Built anew from the current system ref on each context change and set as the viewer's
		/// main object, so drawing follows the selection.
		/// </summary>
		private void InitializeElevationSystemRefGroup()
		{
			ElevationSystemRefGroup = new ElevationSystemRefGroup(CurrentSystemRef);
			Viewer.MainObject = ElevationSystemRefGroup;
		}

		/// <summary>
		/// When a user picks a new system, this creates the undo action and then runs the setter.
		/// The nested context reset sees undoAction set and runs directly. The single action is
		/// then registered with UndoRedoService and the field is cleared. Calls made while an
		/// action is already open, or while undo is deactivated, just run the action.
		/// </summary>
		private void TryUndo(Action action)
		{
			if (undoAction != null || undoDeactivated)
			{
				action?.Invoke();
				return;
			}
			undoAction = new ElevationViewChangeUndoAction(this);
			action?.Invoke();
			UndoRedoService.Instance.DoAction(undoAction);
			undoAction = null;
		}
	}
}
