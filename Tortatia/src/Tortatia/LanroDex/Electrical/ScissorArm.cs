/*
 * Builds a list of scissor-arm items for an electrical system and uses it to add product
 * references to a bill of materials and to draw the arms in elevation, plan layout and 3D. The
 * constructor fills the list at once through Install, which returns early when the option check
 * fails and otherwise clears and rebuilds the list. Calculate, the drawing methods and Render all
 * read that same list afterwards. Each item stores its span between two x points, a height, an
 * aisle-width class taken from the electrical options, and whether it joins two carriage rows or
 * sits at an outer mobile row.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;

namespace Tortatia.MoSystems.Electrical
{
    public class ScissorArmConfiguration
    {
        /// <summary>
        /// System whose rows, heights and electrical options decide where arms are placed and how
        /// they are sized.
        /// </summary>
        BaseSystem CurrentSystem { get; }
        /// <summary>
        /// Filled only by Install; it stays empty when the option check fails.
        /// </summary>
        List<ScissorArmItem> ScissorArms { get; }

        public ScissorArmConfiguration(BaseSystem system)
        {
            CurrentSystem = system;
            ScissorArms = new List<ScissorArmItem>();
            // Items exist as soon as the object is built; they are rebuilt only if the public
            // Install is called again.
            Install();
        }

        public void Calculate(BOM quote)
        {
            foreach (ScissorArmItem scissorArm in ScissorArms)
            {
                CalculateArm(quote, scissorArm);
            }
        }

        public static ScissorArmConfiguration Create(BaseSystem system)
        {
            return new ScissorArmConfiguration(system);
        }

        static void CalculateArm(BOM quote, ScissorArmItem scissorArm)
        {
            // Labels are set again before every AddProduct, so each arm's line is tagged the same
            // way.
            quote.SetLabels(new string[] { "ELECTRICAL", "SCISSORARM" });
            string typeText = scissorArm.HasFixeNear ? "S" : "W";
            string suffixText = GetSuffix(scissorArm);
            // A row-to-row arm (HasFixeNear true) with MaxAisleWidth 80 gives "ESAS6080"; an outer
            // arm at 60 gives "ESAW0060".
            string Ref = "ESA" + typeText + suffixText;
            quote.AddProduct(1, Ref, "", "", MaterialEnum.Normal);
        }

        static string GetSuffix(ScissorArmItem scissorArm)
        {
            // The cast truncates the float; Install only assigns 60, 80 or 96, and any other value
            // falls through to "8096".
            switch ((int)scissorArm.MaxAisleWidth)
            {
                case 60:
                    return "0060";
                case 80:
                    return "6080";
                case 96:
                    return "8096";
                default:
                    return "8096";
            }
        }

        static ProductVariant CreateProduct(ScissorArmItem scissorArm)
        {
            ProductTemplate template = new ProductTemplate();
            // The template text is loaded from package content on each call, and the variant is
            // then filled from the item's fields.
            template.Load(PackageManager.Instance.GetContentString("Tortatia", "Tortatia/Tables/ScissorArm.txt"));
            ProductVariant product = template.CreateProductVariant();
            product.SetValue("Master", scissorArm.IsMaster);
            product.SetValue("HasFixeNear", scissorArm.HasFixeNear);
            product.SetValue("MaxAisleWidth", scissorArm.MaxAisleWidth);
            product.SetValue("#Color", "");
            return product;
        }

        public void DrawElevationFull(IGraphics2D drawer)
        {
            drawer.Save();
            foreach (ScissorArmItem item in ScissorArms)
            {
                // Subtracting 1.5 removes the 1.5 that Install adds to Z, so the drawing starts at
                // base, carriage and option height.
                DrawElevationFullScissorArm(drawer, item.X, item.Z - 1.5f, item.Width);
            }
            drawer.Restore();
        }

        static void DrawElevationFullScissorArm(IGraphics2D drawer, float x, float y, float width)
        {
            // The bar reaches 4 units past each end of the span; the 2 by 2 box is centred on the
            // span's midpoint.
            drawer.DrawRectangle(x - 4, y + 1, width + 8, 1, Color.Black, Color.White);
            drawer.DrawRectangle(x + width / 2 - 1, y + 0.5f, 2, 2, Color.Black, Color.White);
        }

        public void DrawElevationSide(IGraphics2D drawer, Section section, float x, float y, float width, float height)
        {
            if (!HasOption(section.GetSystem()))
                return;

            float offsetX = 0.625f - section.Carriage.ExtraFront;

            // Only front sections are drawn; on side A the arm is mirrored and anchored at the
            // right edge.
            if (section.IsFront())
            {
                if (section.Carriage.System.ElevationSide == BaseSystem.SideEnum.SIDE_A)
                    DrawElevationSide(drawer, x + width - offsetX, y + height, true);
                else
                    DrawElevationSide(drawer, x + offsetX, y + height, false);
            }
        }

        static void DrawElevationSide(IGraphics2D drawer, float x, float y, bool inverted)
        {
            Utils.Core.Matrix3x3 matrix = new Utils.Core.Matrix3x3();

            // Translating, scaling x by -1 and translating back mirrors about the vertical line
            // through x, so shapes drawn to the right of x appear to its left.
            if (inverted)
            {
                matrix.Translate(x, y);
                matrix.Scale(-1, 1);
                matrix.Translate(-x, -y);
            }

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.DrawRectangle(x - 0.625f, y, 0.625f + 1, 2, Color.Black, Color.White);
            drawer.DrawRectangle(x - 0.625f, y + 0.625f, 28 + 0, 0.750f, Color.Black, Color.White);
            drawer.DrawLine(x + 28 - 2, y + 0.625f - 0.2f, x + 28 - 2, y + 0.625f + 0.75f + 0.2f);
            drawer.Restore();
            // The legend is placed after Restore, so it is not mirrored; instead its x offset of
            // 14, half the 28-long bar, is flipped by hand.
            string text = Globalization.GetDocumentText("SCISSOR ARM");

            if (inverted)
            {
                Parts.Instance.DrawCircleCommentLegend(drawer, x - 14, y + 0.625f + 0.75f, text);
            }
            else
            {
                Parts.Instance.DrawCircleCommentLegend(drawer, x + 14, y + 0.625f + 0.75f, text);
            }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.SetForeGround(Color.Black, 1);
            foreach (ScissorArmItem item in ScissorArms)
            {
                DrawLayout(drawer, item.X, item.X + item.Width, item.Y);
            }
            drawer.Restore();
        }

        void DrawLayout(IGraphics2D drawer, float x1, float x2, float y)
        {
            float dx;
            float dy;

            // dx is half the span and 1296 is 36 squared, so dy is the height of a 36-long leg
            // over half the span: a span of 40 gives dx 20 and dy = sqrt(896) ≈ 29.9. Abs keeps
            // the root's argument non-negative once the span exceeds 72.
            dx = (x2 - x1) / 2;
            dy = MathService.Sqrt(Math.Abs(1296 - dx * dx));

            drawer.Save();
            drawer.DrawRectangle(x1 - 1.5f, y - 1.5f, 3, 3, Color.Black, Color.Black);
            drawer.DrawRectangle(x2 - 1.5f, y - 1.5f, 3, 3, Color.Black, Color.Black);
            drawer.SetForeGround(Color.Black, 2);
            // Both legs meet at the midpoint shifted by dy, drawing a V between the two end
            // squares.
            drawer.DrawLine(x1, y, x1 + dx, y + dy);
            drawer.DrawLine(x2, y, x1 + dx, y + dy);
            drawer.Restore();
        }

        static float GetYPosition(BaseSystem system)
        {
            // Half the system zone height is the fallback; the first mobile carriage found
            // replaces it with half its own zone height.
            float y = system.GetZone().Height / 2;

            foreach (Carriage carriage in system.GetAllCarriages())
            {
                if (carriage.IsMobile)
                {
                    y = carriage.Zone.Height / 2;
                    break;
                }
            }

            return y;
        }

        static bool HasOption(BaseSystem system)
        {
            // True only when PowerTrack is off, so the side elevation is skipped for power-track
            // systems.
            return !ElectricalOptionsCommand.GetElectricalOptions(system).PowerTrack;
        }

        void Install(Row row, Row nextRow, bool hasFixeNear)
        {
            // Without a following row there is nothing to span, so no arm is added.
            if (nextRow == null)
                return;

            GenericCollection<Row> list = CurrentSystem.ManagerRows.Rows;
            float x1;
            float x2;

            // Ordering by collection index makes x1 the right edge of the earlier row minus 4 and
            // x2 the left edge of the later row plus 4, whatever the argument order. Earlier row
            // at X 0 with width 100 and later row at X 130 give x1 96, x2 134 and a width of 38.
            if (list.IndexOf(row) < list.IndexOf(nextRow))
            {
                x1 = row.Zone.X + row.Zone.Width - 4;
                x2 = nextRow.Zone.X + 4;
            }
            else
            {
                x1 = nextRow.Zone.X + nextRow.Zone.Width - 4;
                x2 = row.Zone.X + 4;
            }

            Install(x1, x2, hasFixeNear);
        }

        /// <summary>
        /// The width stored is x2 - x1.
        /// </summary>
        void Install(float x1, float x2, bool hasFixeNear)
        {
            float y = GetYPosition(CurrentSystem);
            // The arm sits 1.5 above the stacked base height, carriage height and default option
            // height.
            float z = CurrentSystem.GetBaseHeight() + CurrentSystem.GetCarriageHeight() + CurrentSystem.DefaultOption.Height.Value + 1.5f;
            ScissorArmItem scissorArm = new ScissorArmItem(x1, y, z, x2 - x1, y);
            var options = ElectricalOptionsCommand.GetElectricalOptions(CurrentSystem);
            // A null options object or a null ScissorArm setting both end in the 60 branch below.
            var scissorArmOption = options?.ScissorArm;

            if (scissorArmOption != null)
            {
                switch (scissorArmOption)
                {
                    case ElectricalOptionsEx.ScissorArmEnum.Size_0to60:
                        scissorArm.MaxAisleWidth = 60;
                        break;
                    case ElectricalOptionsEx.ScissorArmEnum.Size_60to80:
                        scissorArm.MaxAisleWidth = 80;
                        break;
                    case ElectricalOptionsEx.ScissorArmEnum.Size_80to96:
                        scissorArm.MaxAisleWidth = 96;
                        break;
                    default:
                        scissorArm.MaxAisleWidth = 60;
                        break;
                }
            }
            else
            {
                scissorArm.MaxAisleWidth = 60;
            }

            scissorArm.HasFixeNear = hasFixeNear;
            ScissorArms.Add(scissorArm);
        }

        void InstallStandard()
        {
            // Clearing first keeps a repeated install from adding the same arms twice.
            ScissorArms.Clear();
            bool isPowerLeft = PowerBox.IsPowerLeft(CurrentSystem);
            var electricalModules = ElectricalModuleCommand.GetElectricalModules(CurrentSystem, isPowerLeft);
            Row leftRow = CurrentSystem.ManagerRows.GetCarriageRowLeft();
            Row rightRow = CurrentSystem.ManagerRows.GetCarriageRowRight();

            foreach (ElectricalModuleDescription electricalModule in electricalModules)
            {
                GenericCollection<Row> carriages = electricalModule.GetGroupCarriages();

                // A mobile outer row gets an 8-wide arm centred on its outer edge, marked as not
                // between rows.
                if (leftRow.IsMobileCarriage())
                {
                    float y = leftRow.Zone.X;
                    Install(y - 4, y + 4, false);
                }

                foreach (Row row in carriages)
                {
                    // Each row in the module's group is joined to the next row in that group.
                    Install(row, carriages.GetNext(row), true);
                }

                // The group's last row is joined to whichever row follows it in the module's full
                // carriage list.
                Install(carriages.Last, electricalModule.GetCarriages().GetNext(carriages.Last), true);

                if (rightRow.IsMobileCarriage())
                {
                    float y = rightRow.Zone.X + rightRow.Zone.Width;
                    Install(y - 4, y + 4, false);
                }
            }
        }

        public void Install()
        {
            if (!ScissorArm.HasOption(CurrentSystem))
                return;

            InstallStandard();
        }

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            foreach (ScissorArmItem item in ScissorArms)
            {
                drawer.Save();
                // Each arm is drawn as two 29-long bars, one rising from each end and rotated
                // toward the other, so they cross over the span.
                drawer.SetOrigin(item.X, item.Y, item.Z, 0, 0, item.GetAngle());
                drawer.DrawCube(0, -1, 0, 29, 2, 2);
                drawer.Restore();

                drawer.Save();
                drawer.SetOrigin(item.X + item.Width, item.Y, item.Z, 0, 0, 180 - item.GetAngle());
                drawer.DrawCube(0, -1, 0, 29, 2, 2);
                drawer.Restore();
            }
            drawer.Restore();
        }
    }

    public class ScissorArmItem
    {
        /// <summary>
        /// True for arms that join two carriage rows; it selects "S" instead of "W" in the product
        /// reference.
        /// </summary>
        public bool HasFixeNear;
        public float Height;
        public bool IsMaster;
        public float MaxAisleWidth;
        public float Width;
        public float X;
        public float Y;
        public float Z;

        public ScissorArmItem(float x, float y, float z, float width, float height)
        {
            X = x;
            Y = y;
            Z = z;
            Width = width;
            Height = height;
        }

        public float GetAngle()
        {
            // 28 is the length of one leg, so the angle comes from half the width over 28: a width
            // of 28 gives acos(0.5).
            return MathService.Acos(Width / 2 / 28f);
        }
    }
}
