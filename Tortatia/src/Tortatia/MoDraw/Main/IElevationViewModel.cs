/*
 * View-model contract for elevation editing that raises property-change notifications. It exposes
 * system references and elevation contexts as observable collections, each with a settable current
 * item. It also carries double-face state, slat wall accessory arming, and shelf commands that are
 * each paired with a method of the same action.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Tortatia.MoDesigner;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
  public interface IElevationViewModel : INotifyPropertyChanged
  {
    Viewer Viewer { get; }

    Action UpdateFormEvent { get; set; }

    /// <summary>
    /// Lock object kept beside HasDoubleFace and IsDoubleFace for double-face updates.
    /// </summary>
    LockingService DoubleFaceLock { get; }

    ElevationSystemRefGroup ElevationSystemRefGroup { get; }

    SystemRef CurrentSystemRef { get; set; }

    ObservableCollection<SystemRef> SystemRefs { get; }

    ElevationContext CurrentElevationContext { get; set; }

    ObservableCollection<ElevationContext> ElevationContexts { get; }

    bool CanEdit { get; }

    bool HasDoubleFace { get; }

    bool IsDoubleFace { get; set; }

    bool HasSlatWall { get; }

    SlatWallAccessory ArmedSlatWallAccessory { get; set; }

    ICommand AddSlatWallAccessoryCommand { get; }

    ICommand AddCommand { get; }
    /// <summary>
    /// Add is offered both as an ICommand and as an event that signals a request for an add choice.
    /// </summary>
    event Action AddChoiceRequested;

    ICommand AddShelfCommand { get; }

    ICommand ModifyShelfCommand { get; }

    ICommand DeleteShelfCommand { get; }

    ICommand UpShelfCommand { get; }

    ICommand DownShelfCommand { get; }

    void Initialize();

    void InitializeSystems();

    void InitializeElevationContexts();

    SystemRef GetSystemRef();

    void SelectElevationSystem(SystemRef systemRef);

    /// <summary>
    /// Selects a system reference and an elevation context together, unlike SelectElevationSystem,
    /// which takes only the system.
    /// </summary>
    void SelectCurrent(SystemRef systemRef, ElevationContext elevationContext);

    GroupShelf GetCurrentGroupShelf();

    /// <summary>
    /// Sits beside the settable IsDoubleFace as a method taking the new value.
    /// </summary>
    void UpdateDoubleFace(bool value);

    void Delete();

    void AddShelf();

    void ModifyShelf();

    void DeleteShelf();

    void UpShelf();

    void DownShelf();
  }
}
