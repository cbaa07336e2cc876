/*
 * Contract for project lock records. Each call names the connected user and the owning user of the
 * project, with separate markers for open and save.
 */
using Tortatia.MoMoney;

namespace Tortatia.MoMoney
{
  public interface IMoProjectLocksDB
  {
    ProjectLock GetProjectLock(string connectedUser, string user, string project);

    void SetProjectLockOpen(string connectedUser, string user, string project);

    void SetProjectLockSave(string connectedUser, string user, string project);

    ProjectLockDTO[] GetProjectLocks();

    bool UnlockProjects(ProjectLockDTO[] projectLockDTOs);
  }
}
