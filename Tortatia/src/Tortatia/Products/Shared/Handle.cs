/*
 * Holds a handle's settings and passes every drawing and depth query to a HandleAbstract. That
 * object is requested from HandleCollection.Create with Name and this object on each call.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Utils.Core;
using Utils.Model;

namespace Tortatia.Products.Shared {
    public class Handle : Utils.AddIns.BaseObject {
        public enum KeyPadStyle {
            None,
            Standard,
            [Utils.Core.Properties.EnumMember("PIN/LCD")]
            PIN_LCD,
            LCD,
            [Utils.Core.Properties.EnumMember("Touch Screen")]
            TouchScreen,
        }

        public bool Exists; 
        public KeyPadStyle KeyPad; 
        /// <summary>
        /// SetParent links this option to the carriage handle option's LockPins. Its Value decides
        /// whether the front elevation draws the locking-pin callout.
        /// </summary>
        public CustomOption<bool> LockingPin = new CustomOption<bool>();
        public string Name;

        public HandleAbstract CreateHandle()
        {
            return HandleCollection.Create(Name, this);
        }

        public void DrawElevationA(IGraphics2D drawer, Carriage carriage, float x, float y, bool isDoubleFace) {
            CreateHandle().DrawElevationA(drawer, x, y, isDoubleFace, LockingPin.Value);
        }
        public void DrawElevationC(IGraphics2D drawer, float x, float y, bool inverted) {
            CreateHandle().DrawElevationC(drawer, x, y, inverted);
        }
        public void DrawPlan(IGraphics2D drawer, float x, float y, bool isFront) {
            CreateHandle().DrawPlan(drawer, x, y, isFront);
        }
        public float GetDepth() {
            // A handle that does not exist adds no depth, and no handle object is created for it.
            return Exists ? CreateHandle().GetDepth() : 0;
        }
        public void Render(IDrawer3D drawer, Material3D material) {
            // Save and Restore keep any transform the handle applies from carrying over into later
            // rendering.
            drawer.Save();
            CreateHandle().Render(drawer, material);
            drawer.Restore();
        }
        public void SetParent(FrontRearPanel panel) {
            LockingPin.SetParent(panel.GetCarriage().HandleOption.Value.LockPins);
        }
    }
}
