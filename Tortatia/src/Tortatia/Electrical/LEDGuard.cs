/*
 * Builds the electrical parts of an LED guard from a MobileSystem and keeps them in Products. Each
 * mobile carriage gets a control box, each aisle entry gets a camera pair and an LED strip pair,
 * some carriages get a power supply, and several wire runs follow. Configure rebuilds everything
 * from scratch, and both Calculate and Render call it first. Cameras are linked as twins and
 * numbered 1 or 2 from master carriages. The wire steps read those twins, IDs and rows, so cameras
 * must be configured before wires.
 */
using Foundation.Drawing3D;
using Tortatia.Mobile;
using MoDraw;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Electrical
{
    public class LEDGuard : global::MoDraw.Product
    {
        public override void Calculate(Quote quote)
        {
            // Only rebuilds the configuration; the quote argument is not read here.
            Configure();
        }

        public override void Render(IDrawer3D drawer)
        {
            // Reconfigures before drawing so the rendered products match the current MobileSystem.
            Configure();

            foreach (Product product in Products)
                product.Render(drawer);
        }

        public MobileSystem MobileSystem { get; set; }

        public List<Product> Products { get; set; }

        public AisleEntries AisleEntries { get; set; }

        public LEDGuard()
        {
            Products = new List<Product>();
        }

        public static LEDGuard Create(MobileSystem system)
        {
            return new LEDGuard() { MobileSystem = system };
        }

        public override void Configure()
        {
            // Clearing first keeps repeated calls from duplicating products; AisleEntries is also
            // rebuilt from MobileSystem.
            Products.Clear();
            AisleEntries = new AisleEntries(MobileSystem);
            // Order matters: the wire steps read the camera IDs, twins and AisleEntries.Cameras
            // set by ConfigureCameras.
            ConfigureControlBox();
            ConfigureCameras();
            ConfigureLEDStrip();
            ConfigurePowerSupply();
            ConfigureWires();
        }

        private void ConfigureControlBox()
        {
            foreach (Carriage carriage in MobileSystem.GetMobileCarriages())
            {
                ControlBox control = new ControlBox();
                // For example, a carriage at X=100 with width 40, length 300 and height 90 gives a
                // box at (120, 150, 95). Y does not include the carriage's own Y location.
                control.Location.X = carriage.Location.X + (carriage.Width / 2);
                control.Location.Y = carriage.Length / 2;
                control.Location.Z = 5 + carriage.Height;
                Products.Add(control);
            }
        }

        private void ConfigureCameras()
        {
            AisleEntries.Cameras.Clear();

            foreach (AisleEntry entry in AisleEntries)
            {
                // Both cameras start with ID 0. The left one sits at the entry's front-left, and
                // the right one sits at the back-right turned 180 degrees.
                Camera left = Camera.Create(0);
                left.AisleEntry = entry;
                left.Row = entry.Left;
                left.Location = entry.GetFrontLeft();
                AisleEntries.Cameras.Add(left);

                Camera right = Camera.Create(0);
                right.AisleEntry = entry;
                right.Row = entry.Right;
                right.Location = entry.GetBackRight();
                right.Orientation.Z = 180;
                AisleEntries.Cameras.Add(right);

                // Twins are linked both ways; InstallCamera and the wire steps rely on TwinCamera
                // being set.
                right.TwinCamera = left;
                left.TwinCamera = right;
            }

            foreach (Carriage master in AisleEntries.GetMasterCarriages())
            {
                List<Camera> cameras = AisleEntries.GetCameras(master);
                // ElementAtOrDefault gives null when a master has fewer than two cameras, and
                // InstallCamera ignores null.
                InstallCamera(cameras.ElementAtOrDefault(0), 1);
                InstallCamera(cameras.ElementAtOrDefault(1), 1);
            }

            foreach (Camera camera in AisleEntries.Cameras)
                Products.Add(camera);
        }

        /// <summary>
        /// Gives the camera its ID and its twin the opposite ID. It then recurses into the camera
        /// GetOtherCamera returns for the twin, with the twin's opposite ID, which equals id again.
        /// Starting from 1, the chain runs camera 1, twin 2, next 1, its twin 2, and stops when
        /// GetOtherCamera returns null.
        /// </summary>
        private void InstallCamera(Camera camera, int id)
        {
            if (camera == null)
                return;

            Camera twin = camera.TwinCamera;

            camera.CameraID = id;
            // Assumes TwinCamera is set, which holds for cameras created in ConfigureCameras.
            twin.CameraID = SwitchCamera(id);

            Camera other = AisleEntries.GetOtherCamera(twin);
            if (other == null)
                return;

            InstallCamera(other, SwitchCamera(twin.CameraID));
        }

        /// <summary>
        /// Swaps 1 and 2; any other value, including 0, becomes 0.
        /// </summary>
        private int SwitchCamera(int id)
        {
            if (id == 1)
                return 2;
            if (id == 2)
                return 1;
            return 0;
        }

        private void ConfigureLEDStrip()
        {
            foreach (AisleEntry entry in AisleEntries)
            {
                // Strips use the same positions and rotation as the camera pair and span the entry
                // length.
                LEDStrip left = LEDStrip.Create(entry.Length);
                left.Location = entry.GetFrontLeft();
                Products.Add(left);

                LEDStrip right = LEDStrip.Create(entry.Length);
                right.Location = entry.GetBackRight();
                right.Orientation.Z = 180;
                Products.Add(right);
            }
        }

        private void ConfigurePowerSupply()
        {
            foreach (Carriage carriage in MobileSystem.GetFixeCarriages())
            {
                // Carriages that already have a power box get no extra supply.
                if (carriage.HasPowerBox)
                    continue;

                CustomProduct power = CustomProduct.Create("ELS.LGA.035");
                power.Location = carriage.GetCenterLocation();
                // The supply is placed 16 units toward negative Y from the carriage center.
                power.Location.Translate(0, -16, 0);
                Products.Add(power);
            }
        }

        private void ConfigureWires()
        {
            ConfigureWiresPurplePatchCord();
            ConfigureWiresMasterGrey();
            ConfigureWiresOrange();
            ConfigureWiresCameraPower();
        }

        private void ConfigureWiresPurplePatchCord()
        {
            // One purple cord runs from each camera with ID 1 to its twin. It goes up to row
            // height, then halfway across in Y, then across in X, then down to the twin.
            foreach (Camera camera in AisleEntries.GetCameras(1))
            {
                Camera twin = camera.TwinCamera;
                Wire wire = Wire.Create("EWLG.P6CP6C.{0:00}", Color.Purple, 25, 50, 75);
                wire.AddPoint(camera.Location);
                wire.AddRelativePoint(0, 0, camera.Row.Height);
                wire.AddRelativePoint(0, (twin.Location.Y - camera.Location.Y) / 2, 0);
                wire.AddRelativePoint(twin.Location.X - camera.Location.X, 0, 0);
                wire.AddPoint(twin.Location.X, twin.Location.Y, camera.Row.Height);
                wire.AddPoint(camera.TwinCamera.Location);
                // Added lengths are the entry length, twice its height and twice its aisle width.
                wire.AddLength(camera.AisleEntry.Length);
                wire.AddLength(camera.AisleEntry.Height * 2);
                wire.AddLength(camera.AisleEntry.AisleWidth * 2);
                Products.Add(wire);
            }
        }

        private void ConfigureWiresMasterGrey()
        {
            foreach (Carriage master in AisleEntries.GetMasterCarriages())
            {
                List<Camera> cameras = AisleEntries.GetCameras(master);
                // Only the first camera of each master carriage gets a grey wire.
                Camera camera = cameras.ElementAtOrDefault(0);
                ConfigureWiresMasterGrey(camera);
            }
        }

        private void ConfigureWiresMasterGrey(Camera camera)
        {
            if (camera == null)
                return;
            Wire wire = Wire.Create("EWLG.P6AJ23.{0:00}", Color.LightGray, 15, 25, 35, 50, 75);
            wire.AddPoint(camera.Location);
            wire.AddRelativePoint(0, 0, camera.Row.Height);
            // The route goes up, then half the row width along +X, then half the row length along
            // -Y.
            wire.AddRelativePoint(camera.Row.Width / 2, 0, 0);
            wire.AddRelativePoint(0, -camera.Row.Length / 2, 0);
            wire.AddLength(camera.AisleEntry.Length);
            wire.AddLength(camera.AisleEntry.Height);
            Products.Add(wire);
        }

        private void ConfigureWiresOrange()
        {
            foreach (Row row in AisleEntries.MobileSystem.Rows)
            {
                List<Camera> cameras = AisleEntries.GetCameras(row);
                // Only rows with exactly two cameras get an orange wire, taken from the second
                // camera. Its route mirrors the grey one, going -X and then +Y.
                if (cameras.Count != 2)
                    continue;
                Camera camera = cameras[1];
                Wire wire = Wire.Create("EWLG.P6AJ24.{0:00}", Color.Orange, 15, 25, 35, 50, 75);
                wire.AddPoint(camera.Location);
                wire.AddRelativePoint(0, 0, camera.Row.Height);
                wire.AddRelativePoint(-camera.Row.Width / 2, 0, 0);
                wire.AddRelativePoint(0, camera.Row.Length / 2, 0);
                wire.AddLength(camera.AisleEntry.Height);
                wire.AddLength(camera.AisleEntry.Length / 2);
                Products.Add(wire);
            }
        }

        private void ConfigureWiresCameraPower()
        {
            foreach (Camera camera in AisleEntries.Cameras)
            {
                // Each camera gets one black power wire, led to the top center of its row.
                Wire wire = Wire.Create("EWLG{0:00}P212V", Color.Black, 15, 20, 25, 35, 40, 45, 50, 55, 60, 65, 70, 75);
                Point row = camera.Row.Location;
                // This computes the row's top center: location plus half width, half length and
                // full height.
                row.Translate(camera.Row.Width / 2, camera.Row.Length / 2, camera.Row.Height);
                wire.AddPoint(camera.Location);
                wire.AddRelativePoint(0, 0, camera.Row.Height);
                wire.AddRelativePoint(0, row.Y - camera.Location.Y, 0);
                wire.AddRelativePoint(row.X - camera.Location.X, 0, 0);
                wire.AddPoint(row);
                wire.AddLength(camera.AisleEntry.Height);
                wire.AddLength(camera.AisleEntry.Length);
                Products.Add(wire);
            }
        }
    }
}
