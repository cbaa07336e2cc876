// Stand-in for devDept Eyeshot, the paid 3D renderer and CAD file library that MoDraw's platform
// (FoundationPlatformWindows) draws and reads CAD files with. No registry serves it, so this
// folder holds a plain stand-in with only the members that the project calls, written from those
// calls:
// - the model classes (document, entities, blocks, layers, materials, lights) hold what the code
//   puts in them and transform their own points; they compute no render data;
// - the viewport (devDept.Eyeshot.Control.Design) is a plain WinForms control that draws nothing
//   and renders blank bitmaps;
// - the translators read and write a small subset of ASCII DXF only (see Translators.cs);
// - LicenseManager.Unlock refuses every serial number.
using System;
using System.ComponentModel;

namespace devDept
{
    public static class LicenseManager
    {
        /// <summary>
        /// The stand-in holds no licence: every serial number is refused.
        /// </summary>
        public static void Unlock(string serialNumber)
        {
            throw new InvalidOperationException("Serial number refused: this is a stand-in of the Eyeshot library, it has no licence to unlock.");
        }
    }

    /// <summary>
    /// Work run by Design.StartWork: DoWork on a background thread, then WorkCompleted on the
    /// thread that started it.
    /// </summary>
    public abstract class WorkUnit
    {
        public abstract void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs);

        public virtual void WorkCompleted(object sender)
        {
        }
    }
}
