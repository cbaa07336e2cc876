/*
 * Models a trolley as a priced, drawn and rendered product. Calculate chooses a part number from
 * the trolley type, DualAccess and the seismic flag, with the width written into the code. Draw
 * and Render place a body of size Width by Depth centred across its Y origin. Both then hand off
 * to two Bumper children, which also add their own lines to the quote.
 */
using MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using static Tortatia.MoMoney.BOM;
using System.Collections.Generic;
using System;
using Foundation.Drawing;
using static Foundation.Drawing3D.Drawer3DExtensions;
using Foundation.Drawing3D;

namespace Tortatia.Products.HD16MA.Components {
    public class Trolley : Product {

        /// <summary>
        /// Used as the cube height; the bumpers sit at Height - 0.873.
        /// </summary>
        public const double Height = 6.370;
        public const double Depth = 6.25;

        public enum TrolleyType {
            Starter,
            Adder,
            Ender,
            AdderBrake,
            EnderBrake,
            EnderBrakeDual,
        }

        public TrolleyType Type { get; set; }
        public bool HasSeismicRail { get; set; }
        public bool DualAccess { get; set; }
        public double Position { get; set; }
        public double Width { get; set; }
        public string Color { get; set; }
        public bool MechanicalSafetyBrake { get; set; }


        /// <summary>
        /// New bumpers are built each time this is enumerated: one at x 0, and one at x Width
        /// rotated 180 so it faces the other way. Both copy MechanicalSafetyBrake.
        /// </summary>
        public IEnumerable<Product> Children {
            get {
                yield return new Bumper { Location = new Point(0, 0, Height - 0.873), Orientation = new Orientation(0, 0, 0), MechanicalSafetyBrake = MechanicalSafetyBrake };

                yield return new Bumper { Location = new Point(Width, 0, Height - 0.873), Orientation = new Orientation(0, 0, 180),  MechanicalSafetyBrake = MechanicalSafetyBrake };
            }
        }


        public override void Calculate(BOM quote) {
            // Appends "A" to the part number when the trolley has a seismic rail.
            var seismic = HasSeismicRail ? "A" : "";

            switch (Type) {
                case TrolleyType.Starter:
                    quote.AddProduct(1, Format("SR32.107.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    break;

                case TrolleyType.Adder:
                    quote.AddProduct(1, Format("SR32.109.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    break;

                case TrolleyType.Ender:
                    // Ender uses a different part number when DualAccess is set.
                    if (DualAccess) {
                        quote.AddProduct(1, Format("SR32.111.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    } else {
                        quote.AddProduct(1, Format("SR32.108.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    }
                    break;

                case TrolleyType.AdderBrake:
                    quote.AddProduct(1, Format("SR32.112.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    // AdderBrake also adds two D27.114.001 items with no colour.
                    quote.AddProduct(2, "D27.114.001", "", "", MaterialEnum.Normal);
                    break;

                case TrolleyType.EnderBrake:
                    quote.AddProduct(1, Format("SR32.119.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    break;

                case TrolleyType.EnderBrakeDual:
                    quote.AddProduct(1, Format("SR32.114.{0:00.000}{1}", Width, seismic), "", Color, MaterialEnum.Normal);
                    break;
            }

            // Bumpers are added after the trolley line, into the same quote.
            foreach (var child in Children) {
                child.Calculate(quote);
            }
        }

        /// <summary>
        /// The nested Save/Restore limits the -Depth/2 shift to the rectangle, so the children are
        /// drawn in the placed frame and not in the shifted one.
        /// </summary>
        public override void Draw(IDrawer drawer) {
            drawer.Save();
            PlaceLayout(drawer);

            drawer.Save();
            drawer.SetBackColor(Color4.White);
            drawer.Translate(0, -Depth/2);
            drawer.DrawFillRectangle(0, 0, Width, Depth);
            drawer.Restore();

            foreach (var child in Children) {
                child.Draw(drawer);
            }

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer) {
            drawer.Save();
            // The material comes from the trolley's Color string; the children render with
            // whatever material is active at that point.
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            Place(drawer);

            drawer.Save();
            drawer.Translate(0,-Depth/2,0);
            drawer.DrawCube(Width, Depth, Height);
            drawer.Restore();

            foreach (var child in Children) {
                child.Render(drawer);
            }

            drawer.Restore();
        }
    }
}
