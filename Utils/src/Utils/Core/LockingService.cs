/*
 * A plain on/off flag: Lock calls are not counted, so one Unlock clears any number of them.
 */
namespace Utils.Core
{
    public class LockingService
    {
        bool Locked;

        public bool IsLocked()
        {
            return Locked;
        }

        public void Lock()
        {
            Locked = true;
        }

        public void Unlock()
        {
            Locked = false;
        }
    }
}
