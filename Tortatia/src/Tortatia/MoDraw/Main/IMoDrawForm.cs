/*
 * Contract for the main drawing window: view switching, editor visibility, elevation system
 * access, message and status refresh, zoom, and access to the icon and 3D canvas.
 */
using System.Drawing;
using System.Windows.Forms;
using Foundation.Platform;

namespace Tortatia.MoDraw.Main
{
  public interface IMoDrawForm
  {
    /// <summary>
    /// Close and ShowDialog match the signatures of Form's own members, so a Form subclass can
    /// satisfy them with what it inherits.
    /// </summary>
    void Close();

    void ElevationInitializeSystems();

    void ElevationViewDelete();

    SystemRef GetElevationSystemRef();

    ElevationSystemRefGroup GetElevationSystemRefGroup();

    MoDrawViewEnum GetView();

    void SetView(MoDrawViewEnum view);

    void HideEditor();

    void Initialize();

    /// <summary>
    /// Overload that initializes the window from a given Project instead of taking no arguments.
    /// </summary>
    void Initialize(Project project);

    void SelectElevationView();

    void SetRoom(Room room);

    void SetTitle(string title);

    DialogResult ShowDialog();

    void ShowEditor();

    void SetMessagesVisibility(bool visible);

    bool GetMessagesVisibility();

    void UpdateForm();

    void UpdateMessages();

    void UpdateStatusStrip();

    void InitializeUIRooms();

    void ZoomFit();

    Icon GetIcon();

    ICanvas3D GetCanvas3D();
  }
}
