/*
 * Prices, draws and renders human presence detectors for systems whose electrical options enable
 * them, and every public entry returns early otherwise. Calculate adds a detector kit and two wire
 * types per mobile carriage, plus one unique pad item. The layout and 3D paths share
 * GetHumandDetectors, which picks one carriage per qualifying mobile row, and GetPositions, which
 * spaces detectors along the carriage zone height using a 72-inch step. The kit size in Calculate
 * comes from that same position count, so the priced detector count and the drawn detector count
 * stay tied.
 */
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using MoDraw;
using Tortatia.Electrical;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using Tortatia.Utilities;
using Foundation.Canvas;
using Foundation.Drawing3D;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Media3D;
using Utils.Core;
using Utils.Core3D;
using static Tortatia.MoMoney.Material;
using Color = System.Drawing.Color;
using Utility = Tortatia.Utilities.Utility;

namespace Tortatia.MoSystems.Electrical
{
    public class HumanDetector : Part
    {
        public const string LABEL = "HUMANPRESENCEDETECTOR";
        const float DISTANCE_FEET = 6;
        /// <summary>
        /// This is the step in inches used by GetPositions: the number of gaps is the zone height
        /// divided by this value, rounded up.
        /// </summary>
        const float DISTANCE_INCHES = 72;

        /// <summary>
        /// Pairs a carriage with its master flag and the system-wide MasterLeft flag; together
        /// these decide which long sides get detectors in the layout and in 3D.
        /// </summary>
        private class HPD
        {
            public readonly Carriage Carriage;
            public readonly bool IsMaster;
            public readonly bool IsMasterLeft;

            public HPD(Carriage carriage, bool master, bool masterLeft)
            {
                Carriage = carriage;
                IsMaster = master;
                IsMasterLeft = masterLeft;
            }
        }

        public HumanDetector()
        {
        }

        public static void Calculate(BOM BOM, BaseSystem system)
        {
            if (!HasOption(system))
                return;

            foreach (Carriage mobileCarriage in system.GetAllMobileCarriages())
            {
                // The kit size is the number of detector positions, with a minimum of 2. For
                // example, a 150-inch zone gives 4 positions and EHPDKIT4. Masters take two kits
                // and other mobile carriages take one.
                int count = GetPositions(mobileCarriage.Zone.Height).Count;
                count = Math.Max(2, count);
                int quantity = mobileCarriage.IsMaster ? 2 : 1;
                string sku = string.Format("EHPDKIT{0}", count);
                BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
                BOM.AddProduct(quantity, sku);
                CalculateWires(BOM, mobileCarriage);
            }
            // The pad item is added through the unique helper once per call, even when the system
            // has no mobile carriages.
            CalculateUnique.Instance.AddUnique("ETEMPADS-02");
        }

        /// <summary>
        /// Adds the J73 and J74 wires for one carriage, two of each on a master and one of each
        /// otherwise. The carriage length is converted to feet and passed to GetIncrementalValue
        /// with step 5 before being formatted into the SKU.
        /// </summary>
        private static void CalculateWires(BOM BOM, Carriage carriage)
        {
            int masterCarriage = carriage.IsMaster ? 2 : 1;
            float width = carriage.GetCarriageLengthInches();
            width = (float)Utility.Inches2Feet(width);
            width = (float)Utility.GetIncrementalValue(width, 5);

            string sku = ProductsNET.ProductAPI.Format("EWHPD0501{0:00}J73", width);
            BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
            BOM.AddProduct(masterCarriage, sku);

            sku = ProductsNET.ProductAPI.Format("EWHPD0501{0:00}J74", width);
            BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
            BOM.AddProduct(masterCarriage, sku);
        }

        public static void DrawElevationSide(IGraphics2D G, Section section, float x, float y, float width, float height)
        {
            if (!HasOption(section.GetSystem()))
                return;

            // On side B the symbol sits at the right end of the section and its note is drawn
            // toward the right; on the other side it is mirrored at the left end.
            if (section.Carriage.System.ElevationSide == BaseSystem.SideEnum.SIDE_B)
            {
                G.Save();
                G.TranslateRotate(x + width - 0.625f, y + height, 0);
                G.DrawRectangle(0, 2.0f, 1.5f, 3);
                G.DrawRectangle(0, 0, 0.1f, 5);
                DrawingHelper.DrawCircledComment(G, 1.5f, 5, 3, 3, Foundation.Globalization.GetDocumentText("HUMAN PRESENCE\r\nDETECTOR"));
                G.Restore();
            }
            else
            {
                G.Save();
                G.TranslateRotate(x + 0.625f, y + height, 0);
                G.DrawRectangle(-1.5f, 2.0f, 1.5f, 3);
                G.DrawRectangle(0, 0, 0.1f, 5);
                DrawingHelper.DrawCircledComment(G, -1.5f, 5, -3, 3, Foundation.Globalization.GetDocumentText("HUMAN PRESENCE\r\nDETECTOR"));
                G.Restore();
            }
        }

        public static void DrawLayout(IGraphics2D G, BaseSystem system)
        {
            if (!HasOption(system))
                return;

            foreach (var hpd in GetHumandDetectors(system))
            {
                DrawLayoutHumanDetector(G, hpd.Carriage, hpd.IsMaster, hpd.IsMasterLeft);
            }
        }

        public static void Render(IDrawer3D G3D, BaseSystem system)
        {
            if (!HasOption(system))
                return;

            HumanDetector HD = new HumanDetector();

            foreach (var hpd in GetHumandDetectors(system))
            {
                float carriageX = hpd.Carriage.Zone.X;
                // Detectors sit at the top of the carriage, at carriage height plus shelving
                // height, at each position along the zone's Y axis.
                float carriageY = hpd.Carriage.CarriageHeight() + hpd.Carriage.ShelvingHeight.Value;
                float width = hpd.Carriage.Zone.Width;

                foreach (float position in GetPositions(hpd.Carriage.Zone.Height))
                {
                    float y = hpd.Carriage.Zone.Y + position;

                    // A master gets a detector on both long sides, with the one at the zone's X
                    // origin rotated 180 degrees. Other carriages get one side only: at X + width
                    // when the master is on the left, and at X, rotated, otherwise.
                    if (hpd.IsMaster)
                    {
                        HD.Render(G3D, carriageX, y, carriageY, 0, 0, 180);
                        HD.Render(G3D, carriageX + width, y, carriageY);
                    }
                    else if (hpd.IsMasterLeft)
                    {
                        HD.Render(G3D, carriageX + width, y, carriageY);
                    }
                    else
                    {
                        HD.Render(G3D, carriageX, y, carriageY, 0, 0, 180);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the mounting bracket from three thin boxes, then moves and rotates the origin so
        /// that RenderDetector's extruded profile sits on the bracket.
        /// </summary>
        public override void Render(IDrawer3D G3D)
        {
            G3D.SetMaterial(MoDrawMaterials.LightGray);
            G3D.Translate(0, -1, 0);
            G3D.DrawCube(-3, 0, 0, 3, 2, 0.1f);
            G3D.DrawCube(-3, 0, 0, 3, 0.1f, 3);
            G3D.DrawCube(-3, 0, 2.9f, 6, 2, 0.1f);
            G3D.SetOrigin(3, 0, 3, 120, 0, 90);
            RenderDetector(G3D);
        }

        /// <summary>
        /// Draws filled 6 by 3 blocks centred on the left edge (x), the right edge (x + width) or
        /// both, following the same side rules as the 3D render.
        /// </summary>
        private static void DrawLayoutDetector(IGraphics2D G, float x, float y, float width, float height, bool isMaster, bool isLeft)
        {
            G.Save();
            G.TranslateRotate(x, y, 0);

            if (isMaster)
            {
                G.DrawRectangle(-3, 0, 6, 3, Color.Black, Color.Black);
                G.DrawRectangle(width - 3, 0, 6, 3, Color.Black, Color.Black);
            }
            else if (isLeft)
            {
                G.DrawRectangle(width - 3, 0, 6, 3, Color.Black, Color.Black);
            }
            else
            {
                G.DrawRectangle(-3, 0, 6, 3, Color.Black, Color.Black);
            }

            G.Restore();
        }

        private static void DrawLayoutHumanDetector(IGraphics2D G, Carriage Carriage, bool IsMaster, bool IsLeft)
        {
            foreach (float position in GetPositions(Carriage.Zone.Height))
            {
                DrawLayoutDetector(G, Carriage.Zone.X, Carriage.Zone.Y + position, Carriage.Zone.Width, Carriage.Zone.Height, IsMaster, IsLeft);
            }
        }

        /// <summary>
        /// Returns the first and last rows of the whole system, which are the rows at either end.
        /// </summary>
        private static GenericCollection<Row> GetExtremeCarriages(BaseSystem system)
        {
            GenericCollection<Row> allRows = new GenericCollection<Row>();
            allRows.AddRange(system.GetAllRows());

            GenericCollection<Row> Extremes = new GenericCollection<Row>();
            Extremes.Add(allRows.First);
            Extremes.Add(allRows.Last);
            return Extremes;
        }

        private static GenericCollection<HPD> GetHumandDetectors(BaseSystem system)
        {
            GenericCollection<HPD> Holder = new GenericCollection<HPD>();
            bool IsMasterLeft = ElectricalOptionsCommand.GetElectricalOptions(system).MasterLeft;

            foreach (ElectricalModuleDescription elm in ElectricalModuleCommand.GetElectricalModules(system, IsMasterLeft))
            {
                GenericCollection<Row> mobilesRow = elm.GetMobiles();
                foreach (Row carriagesRow in mobilesRow)
                {
                    // The first mobile row of each module counts as that module's master.
                    bool IsMaster = carriagesRow == mobilesRow.First;

                    // A row gets detectors when it is its module's master or is not one of the
                    // system's end rows. Because the non-short-circuit | is used, the end rows are
                    // gathered again for every row. Only the first carriage of each chosen row is
                    // recorded.
                    if (!GetExtremeCarriages(system).Contains(carriagesRow) | IsMaster)
                        Holder.Add(new HPD(carriagesRow.Carriages.First, IsMaster, IsMasterLeft));
                }
            }

            return Holder;
        }

        /// <summary>
        /// The count is the zone length divided by 72, rounded up, plus one. The first position is
        /// at 0.625 inches, the last sits 3.625 inches before the end, and any positions between
        /// are evenly spaced. For example, 150 gives a count of 4 and positions 0.625, 50, 100 and
        /// 146.375. Any length above 0 up to 72 gives only the two end positions, and even a length
        /// of 0 yields two positions.
        /// </summary>
        private static List<float> GetPositions(float length)
        {
            List<float> positions = new List<float>();
            int count = (int)MathService.Ceiling(length / DISTANCE_INCHES) + 1;

            positions.Add(0.625f);

            for (int ix = 1; ix < count - 1; ix++)
            {
                positions.Add(ix * (length / (count - 1)));
            }
            positions.Add((length - 3) - 0.625f);

            return positions;
        }

        private static bool HasOption(BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system).HumanPresenceDetector;
        }

        /// <summary>
        /// Draws a profile 2 units wide, a straight base closed by a 15-segment arc, and extrudes
        /// it 3 units deep.
        /// </summary>
        private void RenderDetector(IDrawer3D G3D)
        {
            SketchPath path = new SketchPath();
            path.Add(0, 0);
            path.AddArc(1, -0.5f, 1, 180, 360, 15);
            path.Add(2, 0);
            var extr = Extrusion.Create(path, 3);
            extr.Render(G3D);
        }
    }
}
