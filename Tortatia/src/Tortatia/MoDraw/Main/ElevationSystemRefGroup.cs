/*
 * Canvas object that wraps one SystemRef for the elevation view: painting is delegated to the
 * reference's DrawElevation, and child objects are rebuilt from GetElevationSubObjects.
 */
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    public class ElevationSystemRefGroup : GroupObject2D
    {
        private readonly SystemRef SystemRef;

        public ElevationSystemRefGroup(SystemRef systemRef)
        {
            SystemRef = systemRef;
        }

        public SystemRef GetSystemRef()
        {
            return SystemRef;
        }

        public override void Paint(IGraphics2D G)
        {
            GetSystemRef().DrawElevation(G);
        }

        protected override void OnInitSubObjects()
        {
            if (GetSystemRef() == null)
            {
                return;
            }

            // The list is cleared first, so each initialization replaces the children instead of
            // adding duplicates.
            SubObjects.Clear();
            AddObjects(GetSystemRef().GetElevationSubObjects());
        }
    }
}
