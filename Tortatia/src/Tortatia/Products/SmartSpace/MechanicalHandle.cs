/*
 * Models a mechanical handle product. The Handle value picks a short name, and GetHandle passes
 * that name to HandleCollection.Create to build a handle object that the plan, front and 3D views
 * and Validate then use. Calculate does not use that object: it adds one part per handle kind
 * straight to the quote. The plan view shifts safe cranks out by HandleOffset and draws a stub
 * back to the location. The front and 3D views draw the handle at the location itself, and the 3D
 * view uses Color's material.
 */
using System;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Rectangle = MoDraw.Rectangle;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.Products.SmartSpace
{
    public class MechanicalHandle : Product
    {
        /// <summary>
        /// Safe cranks stand this far out. The plan view draws a stub 1 wide across that gap.
        /// </summary>
        private const double HandleOffset = 0.4257;
        /// <summary>
        /// Used only by Validate, which hands it to the created handle.
        /// </summary>
        public Carriage Carriage;
        /// <summary>
        /// Color picks the full safe crank's part number in Calculate and the material in Render.
        /// </summary>
        public string Color;
        public SmartSpaceSystem.HandleEnum Handle;

        public bool HasBlackProw { get { return Handle == SmartSpaceSystem.HandleEnum.BlackProw || Handle == SmartSpaceSystem.HandleEnum.ShortBlackProw; } }
        /// <summary>
        /// Each property groups a full and a short variant, so Zone gives a short safe crank the
        /// same 4.532 height as a full one.
        /// </summary>
        public bool HasSafeCrank { get { return Handle == SmartSpaceSystem.HandleEnum.SafeCrank || Handle == SmartSpaceSystem.HandleEnum.ShortSafeCrank; } }

        public override Rectangle Zone
        {
            // Safe cranks need a height of 4.532, other handles 4.
            get { return new Rectangle(0, 0, 0, HasSafeCrank ? 4.532 : 4); }
        }

        public override void Calculate(Quote quote)
        {
            switch (Handle)
            {
                case SmartSpaceSystem.HandleEnum.ShortBlackProw:
                    quote.AddProduct(1, "00.620.092.01");
                    break;

                case SmartSpaceSystem.HandleEnum.ShortSafeCrank:
                    quote.AddProduct(1, "00.620.190.01");
                    break;

                case SmartSpaceSystem.HandleEnum.BlackProw:
                    quote.AddProduct(1, "00.620.090.01");
                    break;

                case SmartSpaceSystem.HandleEnum.SafeCrank:
                    // Only the full safe crank takes its part number from the color.
                    quote.AddProduct(1, HandleSafeCrank.GetProductFromColor(Color));
                    break;

                default:
                    // Any other handle value throws, so a quote needs one of the four handles.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);

            switch (Handle)
            {
                case SmartSpaceSystem.HandleEnum.ShortSafeCrank:
                case SmartSpaceSystem.HandleEnum.SafeCrank:
                    // The origin moves back by HandleOffset, and the stub spans y 0 to 0.4257 in
                    // that frame, so it reaches back to the original location. The handle layout
                    // below is drawn at -0.4257.
                    drawer.Translate(0, -HandleOffset);
                    drawer.DrawRectangle(-0.5, 0, 1, HandleOffset);
                    break;
                // Black prows, full or short, get no shift and no stub.
                case SmartSpaceSystem.HandleEnum.ShortBlackProw:
                    break;
            }

            var handle = GetHandle();
            // Drawing is skipped when no handle is created for the name.
            handle?.DrawLayout(new DrawerGraphics2D(drawer));
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);

            var handle = GetHandle();
            handle?.DrawFront(new DrawerGraphics2D(drawer));

            drawer.Restore();
        }

        /// <summary>
        /// Each of the four handles maps to the key that GetHandle passes to
        /// HandleCollection.Create.
        /// </summary>
        public static string GetHandleName(SmartSpaceSystem.HandleEnum handle)
        {
            switch (handle)
            {
                case SmartSpaceSystem.HandleEnum.BlackProw:
                    return "HBP";
                case SmartSpaceSystem.HandleEnum.SafeCrank:
                    return "HSC";
                case SmartSpaceSystem.HandleEnum.ShortBlackProw:
                    return "HSBP";
                case SmartSpaceSystem.HandleEnum.ShortSafeCrank:
                    return "HSSC";
                default:
                    // Any other value gives an empty name.
                    return "";
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y, Location.Z);
            // Only the 3D view turns the handle, by 90 in the first angle of SetOrigin.
            drawer.SetOrigin(0, 0, 0, 90, 0, 0);
            var handle = GetHandle();
            handle?.Render(drawer, Tortatia.MoMoney.ColorChart.GetMaterial(Color));
            drawer.Restore();
        }

        public override void Validate(Validation validation)
        {
            // Validation is left to the created handle, which checks itself against Carriage.
            GetHandle().Validate(Carriage);
        }

        private HandleAbstract GetHandle()
        {
            // A new handle is created on each call, from the short name.
            return HandleCollection.Create(GetHandleName(Handle), null);
        }
    }
}
