/*
 * The base for rows in a rack system. Each row keeps a reference to its owning system, set through
 * SetSystem, and uses it to find its index and its rails.
 */
using Foundation.Canvas;

namespace Tortatia.MoSystems.ArtRack {

    public abstract class ArtRackRow {

        protected ArtRackSystem ArtRackSystem;
        public float Length;
        public bool Selected;
        public float Width;

        public abstract void DrawPlan(IGraphics2D G);
        public abstract void DrawPlanBase(IGraphics2D G);

        public int GetIndex() {
            ArtRackSystem system = GetSystem();
            // A row that is not yet attached to a system reports index -1.
            if (system == null) return -1;
            return system.GetRowIndex(this);
        }

        public ArtRackSystem GetSystem() {
            return ArtRackSystem;
        }

        public virtual float GetWidth() {
            return 0;
        }

        public void SetSystem(ArtRackSystem system) {
            this.ArtRackSystem = system;
        }
    }
}
