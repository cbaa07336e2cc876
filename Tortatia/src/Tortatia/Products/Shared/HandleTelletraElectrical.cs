/*
 * Draws the electrical keypad handle in place of a mechanical one. The Handle object that
 * HandleCollection.Create assigns supplies a KeyPad style, and every drawing method switches on
 * it. Each keypad style except None draws the same plate in 3D and the library drawings in
 * elevation A and C, while None draws nothing. A style value outside the listed cases throws.
 */
using System;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Config;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core3D;
using Utils.Model;

namespace Tortatia.Products.Shared
{
    public class HandleTelletraElectrical : HandleAbstract
    {
        /// <summary>
        /// Registered under this code in HandleCollection, so a stored "HME" option resolves to
        /// this shared object.
        /// </summary>
        public const string Name = "HME";

        public HandleTelletraElectrical()
        {
            // The plan drawing is an empty component, so this handle adds nothing to the plan
            // view.
            HandlePlan = new Component();
            // Both elevations are loaded from the product library by name instead of being built
            // from coordinates in code.
            HandleElevA = Products.Library.GetComponent("HandleElevationA_TelletraElectrical");
            HandleElevC = Products.Library.GetComponent("handle_elev_electric");
        }

        public override string Description()
        {
            return "Electrical KeyPad";
        }

        /// <summary>
        /// Save is paired with a Restore in every non-throwing branch. KeyPad None draws nothing in
        /// elevation A.
        /// </summary>
        public override void DrawElevationA(IGraphics2D drawer, float x, float y, bool isDoubleFace, bool hasLockPin)
        {
            drawer.Save();

            // Every branch except the throwing one calls Restore, so a Save made here is balanced
            // before returning.
            switch (Handle.KeyPad)
            {
                case Handle.KeyPadStyle.PIN_LCD:
                case Handle.KeyPadStyle.LCD:
                    base.DrawElevationA(drawer, x, y, isDoubleFace, hasLockPin);
                    drawer.Restore();
                    break;
                case Handle.KeyPadStyle.Standard:
                    base.DrawElevationA(drawer, x, y, isDoubleFace, hasLockPin);
                    drawer.Restore();
                    break;
                case Handle.KeyPadStyle.TouchScreen:
                    base.DrawElevationA(drawer, x, y, isDoubleFace, hasLockPin);
                    drawer.Restore();
                    break;
                case Handle.KeyPadStyle.None:
                    drawer.Restore();
                    break;
                default:
                    // A KeyPad value not listed here throws rather than being drawn silently.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returning 0 means the keypad adds no depth to the carriage drawing, unlike the Black
        /// Prow's 4.
        /// </summary>
        public override float GetDepth()
        {
            return 0;
        }

        /// <summary>
        /// The option panel uses this, so no locking-pin choice applies to this handle.
        /// </summary>
        public override bool HasLockPin()
        {
            return false;
        }

        /// <summary>
        /// The keypad is a black elliptical plate, 5.5 by 3.5 and 0.5 deep, with a green 4 × 1
        /// block on it. KeyPad None renders nothing.
        /// </summary>
        public override void Render(IDrawer3D drawer, Material3D material)
        {
            switch (Handle.KeyPad)
            {
                case Handle.KeyPadStyle.PIN_LCD:
                case Handle.KeyPadStyle.LCD:
                case Handle.KeyPadStyle.Standard:
                case Handle.KeyPadStyle.TouchScreen:
                    var path = new SketchPath();
                    path.AddArc(0, 0, 5.5f, 3.5f, 0, 360, 10);
                    drawer.SetMaterial(MoDrawMaterials.MetalBlack);
                    var e = Extrusion.Create(path, 0.5f);
                    e.Render(drawer);

                    drawer.SetMaterial(MoDrawMaterials.DarkGreen);

                    // The cube runs from x = -2 to 2, centred on the plate, and is 0.6 deep, so it
                    // stands 0.1 above the 0.5 plate.
                    drawer.DrawCube(-2f, 1f, 0f, 4f, 1f, 0.6f);
                    break;
                case Handle.KeyPadStyle.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// This handle never shows a lock pin, which matches HasLockPin returning false.
        /// </summary>
        protected override void DrawElevationA_LockPin(IGraphics2D drawer, float x, float y, bool isDoubleFace)
        {
        }

        protected override void DrawElevationC_Handle(IGraphics2D drawer, float x, float y)
        {
            switch (Handle.KeyPad)
            {
                case Handle.KeyPadStyle.PIN_LCD:
                case Handle.KeyPadStyle.LCD:
                case Handle.KeyPadStyle.Standard:
                case Handle.KeyPadStyle.TouchScreen:
                    // The library elevation C drawing is placed at x, y for every keypad style
                    // except None, following the same cases as Render.
                    HandleElevC.Draw(drawer, x, y);
                    break;
                case Handle.KeyPadStyle.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
