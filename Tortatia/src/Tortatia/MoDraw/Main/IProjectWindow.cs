/*
 * Contract for a window that shows a Project, flushes pending edits and closes.
 */
namespace Tortatia.MoDraw.Main
{
  public interface IProjectWindow
  {
    Project Project { get; }

    void CommitPendingEdits();

    void Close();
  }
}
