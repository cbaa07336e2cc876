/*
 * Models a mobile art rack laid out as a row sequence (an aisle followed by carriages) whose
 * trolleys ride on two interleaved sets of floor rails. Build recreates the rows from the stored
 * settings, and Configure then derives everything else from them: carriage alternation, rail
 * positions and widths, ramp positions and the floor link. Calculate reads that configured state
 * and appends part numbers to a bill of materials. Render, DrawPlan and DrawElevation draw the
 * same state as 3D, plan and elevation views. ShowProperties opens a dialog whose OK handler
 * writes the chosen values back, and ShowProperties then calls Build, so new settings only take
 * effect through that rebuild.
 */
using System;
using Foundation;
using Foundation.Data;
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Utils.Core;
using Utils.Core3D;
using Utils.UI;
using WindowsNET;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.ModulArt;
using System.Collections.Generic;
using System.Drawing;
using Tortatia.MoClient;
using Tortatia.MoDesigner;
using ProductsNET;

namespace Tortatia.MoSystems.ArtRack
{
    /// <summary>
    /// Fields are persisted by the numeric index in SerializerField; indices 7 and 8 are skipped in
    /// this class.
    /// </summary>
    [SerializerClass("d113ee56-dafc-43a8-92eb-b408db25b3cb")]
    public class ArtRackSystem : KernelSystem, IRows, IRails
    {
        public const float GAP = 1.0f;
        public const float FLOOR_HEIGHT = 2f;
        public const float RAIL_HEIGHT = 1.375f;
        /// <summary>
        /// The trolley is wider than the carriage it carries, and GetTrolleyOffset splits the
        /// difference evenly: (22.210 - 11) / 2 = 5.605 on each side.
        /// </summary>
        public const float TROLLEY_WIDTH = 22.210f;
        public const float TROLLEY_DEPTH = 4.563f;
        public const float TROLLEY_HEIGHT = 4.5f;
        public const float CARRIAGE_WIDTH = 11f;
        public const float CARRIAGE_HEIGHT = 1.5f;
        public const float HANDLE_HEIGHT = 35f;

        /// <summary>
        /// Used by Build as the width of the aisle row, which is always the first row Build
        /// creates.
        /// </summary>
        [SerializerField(0)] public Data<float> AisleWidth = new Data<float>(36f);
        /// <summary>
        /// Number of carriage rows Build appends after the aisle.
        /// </summary>
        [SerializerField(1)] public Data<int> CarriageCount = new Data<int>(5);
        [SerializerField(2)] public ArtRackFloor Floor = new ArtRackFloor();
        [SerializerField(3)] public ArtRackRamp FrontRamp = new ArtRackRamp();
        [SerializerField(4)] public Data<HandleEnum> Handle = new Data<HandleEnum>(HandleEnum.Manual);
        /// <summary>
        /// Hooks per mesh panel; CalculateHooks multiplies this by the panel count and the number
        /// of carriages.
        /// </summary>
        [SerializerField(5)] public Data<int> Hooks = new Data<int>(25);
        /// <summary>
        /// Copied into every row by ConfigureRows, and also drives the panel count and the 3D and
        /// elevation drawing lengths.
        /// </summary>
        [SerializerField(6)] public Data<float> Length = new Data<float>(96f);
        /// <summary>
        /// RailsA and RailsB are rebuilt by every ConfigureRails call, each B rail sitting 7 past
        /// its A partner. Carriages with Even set draw their trolleys on RailsA, and the others on
        /// RailsB.
        /// </summary>
        [SerializerField(9)] public GenericCollection<ArtRackRail> RailsA = new GenericCollection<ArtRackRail>();
        [SerializerField(10)] public GenericCollection<ArtRackRail> RailsB = new GenericCollection<ArtRackRail>();
        [SerializerField(11)] public ArtRackRamp RearRamp = new ArtRackRamp();
        /// <summary>
        /// Ordered left to right; plan, render and hit-testing all advance across rows by each
        /// row's GetWidth in this order.
        /// </summary>
        [SerializerField(12)] public GenericCollection<ArtRackRow> Rows = new GenericCollection<ArtRackRow>();
        [SerializerField(13)] public Data<float> ShelvingHeight = new Data<float>(96f);

        /// <summary>
        /// Created anew by InitializeForm on each ShowProperties call.
        /// </summary>
        private ArtRackForm Form;

        public ArtRackSystem()
        {
            ElevationUtility = new DefaultElevationUtility(this);
        }

        public void AddAisle(float width)
        {
            Rows.Add(new ArtRackAisle(width));
        }

        public void AddCarriage()
        {
            Rows.Add(new ArtRackCarriage());
        }

        /// <summary>
        /// Keeps row order and skips aisles, so the result is empty when only the aisle exists.
        /// </summary>
        public List<ArtRackCarriage> GetCarriages()
        {
            List<ArtRackCarriage> carriages = new List<ArtRackCarriage>();
            foreach(ArtRackRow row in Rows)
            {
                ArtRackCarriage C = row as ArtRackCarriage;
                if (C == null) continue;
                carriages.Add(C);
            }
            return carriages;
        }

        /// <summary>
        /// Largest row length, or 0 when there are no rows; after ConfigureRows every row shares
        /// Length, so this normally equals Length.
        /// </summary>
        public float GetLength()
        {
            float length = 0f;
            foreach(ArtRackRow row in Rows)
            {
                length = Math.Max(length, row.Length);
            }
            return length;
        }

        /// <summary>
        /// One panel per started 48 of length: 96 gives 2 and 100 gives 3.
        /// </summary>
        public int GetPanelCount()
        {
            return (int)MathService.Ceiling((float)Length/48);
        }

        /// <summary>
        /// Splits the length evenly across the panels, e.g. 100 / 3 = 33.33.
        /// </summary>
        public float GetPanelWidth()
        {
            return (float)Length / GetPanelCount();
        }

        /// <summary>
        /// Counts RailsA only; the per-carriage trolley and anti-tip quantities are based on this
        /// count.
        /// </summary>
        public int GetRailsCount()
        {
            return RailsA.Count;
        }

        /// <summary>
        /// Takes the system width minus 1 and rounds it up to a whole number if that still leaves
        /// at least 0.375 on each side, otherwise rounds it down. For width 101.8, 100.8 rounds up
        /// to 101, leaving (101.8 - 101) / 2 = 0.4, so 101 is used. For width 100.5, rounding up to
        /// 100 leaves only 0.25, so 99 is returned.
        /// </summary>
        public float GetRailWidth()
        {
            float maximal = GetWidth() - 1f;
            float prev = MathService.Floor(maximal);
            float next = MathService.Ceiling(maximal);

            float prevGap = (GetWidth() - next)/2;
            if (prevGap >= 0.375f) return next;
            return prev;
        }

        /// <summary>
        /// Also used to build the "RowDim" dimension names in DrawPlanRowDimension.
        /// </summary>
        public int GetRowIndex(ArtRackRow row)
        {
            return Rows.IndexOf(row);
        }

        public static float GetTrolleyOffset()
        {
            return (TROLLEY_WIDTH - CARRIAGE_WIDTH) / 2;
        }

        /// <summary>
        /// Adds the trolley overhang on both outer sides to the summed row widths. With no rows the
        /// result is 5.605 - 1 + 5.605 = 10.21.
        /// </summary>
        public float GetWidth()
        {
            float width = GetTrolleyOffset();
            foreach(ArtRackRow row in Rows)
            {
                width += row.GetWidth();
            }
            width--; // remove last gap
            width += GetTrolleyOffset();
            return width;
        }

        bool IRows.HasMultipleCarriagesPerRow()
        {
            return false;
        }

        GenericCollection<Row> IRows.GetRows()
        {
            return null;
        }

        /// <summary>
        /// Moves the selected row one place left in Rows and does nothing when no row is selected;
        /// selection comes from MouseSelect.
        /// </summary>
        void IRows.MoveLeft()
        {
            ArtRackRow row = GetSelectedRow();
            if (row == null) return;
            Rows.Shift(row, -1);
        }

        void IRows.MoveRight()
        {
            ArtRackRow row = GetSelectedRow();
            if (row == null) return;
            Rows.Shift(row, 1);
        }

        /// <summary>
        /// Returns the first selected row in order. MouseSelect leaves at most one row selected.
        /// </summary>
        private ArtRackRow GetSelectedRow()
        {
            foreach(ArtRackRow row in Rows)
            {
                if (row.Selected) return row;
            }
            return null;
        }

        /// <summary>
        /// Each helper only appends to quote. Rail, ramp and floor quantities come from the state
        /// left by the last Configure, which Build and DrawPlan both run.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            quote.SetSystemName(GetName());

            CalculateRamps(quote);
            CalculateRails(quote);
            CalculateFloor(quote);
            CalculateCardHolders(quote);
            CalculateCarriages(quote);
            CalculateHooks(quote);
        }

        private void CalculateCardHolders(BOM BOM)
        {
            // One card holder part per started group of ten carriages: 5 carriages give 1, 11 give
            // 2 and 0 give 0.
            int count = (int)Math.Ceiling(GetCarriages().Count / 10.0d);
            BOM.AddProduct(count, "C38.686.002");
        }

        /// <summary>
        /// Aggregates all part lines for one carriage; a null carriage adds nothing.
        /// </summary>
        private void CalculateCarriage(BOM BOM, ArtRackCarriage carriage)
        {
            if (carriage == null) return;
            CalculateCarriageCarriage(BOM, carriage);
            CalculateCarriageTrolley(BOM, carriage);
            CalculateCarriageAntiTip(BOM, carriage);
            CalculateCarriageMeshes(BOM, carriage);
            CalculateCarriageEnds(BOM, carriage);
        }

        /// <summary>
        /// One anti-tip part per A rail, added again for each carriage.
        /// </summary>
        private void CalculateCarriageAntiTip(BOM BOM, ArtRackCarriage carriage)
        {
            BOM.AddProduct(GetRailsCount(), "56.401.021.01");
        }

        /// <summary>
        /// Carriages up to 120 long take one length-coded part. Longer ones take two different
        /// parts, each coded for half the length, e.g. 144 yields two parts coded for 72.
        /// </summary>
        private void CalculateCarriageCarriage(BOM BOM, ArtRackCarriage carriage)
        {
            if (carriage.Length <= 120f)
            {
                BOM.AddProduct(1, ProductAPI.Format("56.401.520.{0:0000_8TH}", carriage.Length));
            }
            else
            {
                BOM.AddProduct(1, ProductAPI.Format("56.401.528.{0:0000_8TH}", carriage.Length/2));
                BOM.AddProduct(1, ProductAPI.Format("56.401.529.{0:0000_8TH}", carriage.Length/2));
            }
        }

        /// <summary>
        /// The same end parts are added for every carriage: two coded by shelving height plus one
        /// each of two fixed parts.
        /// </summary>
        private void CalculateCarriageEnds(BOM BOM, ArtRackCarriage carriage)
        {
            BOM.AddProduct(2, ProductAPI.Format("56.401.620.{0:0000_8TH}", ShelvingHeight.Value));
            BOM.AddProduct(1, "D26.328.001");
            BOM.AddProduct(1, "56.401.605.01");
        }

        /// <summary>
        /// Adds GetMeshCount meshes sized 0.25 under the mesh width and under the shelving height,
        /// one fewer intermediate part cut 2.875 under the height, and one part cut 2.875 under the
        /// carriage length.
        /// </summary>
        private void CalculateCarriageMeshes(BOM BOM, ArtRackCarriage carriage)
        {
            BOM.AddProduct(carriage.GetMeshCount(), ProductAPI.Format("56.221.{0:8TH}.{1:0000_8TH}", carriage.GetMeshWidth()-0.25f, ShelvingHeight-0.25f));
            BOM.AddProduct(carriage.GetMeshCount()-1, ProductAPI.Format("56.401.025.{0:0000_8TH}", ShelvingHeight-2.875f));
            BOM.AddProduct(1, ProductAPI.Format("56.401.532.{0:0000_8TH}", carriage.Length - 2.875f));
        }

        private void CalculateCarriages(BOM BOM)
        {
            foreach (ArtRackCarriage carriage in GetCarriages())
            {
                CalculateCarriage(BOM, carriage);
            }
        }

        /// <summary>
        /// One trolley per A rail plus four of a second part per trolley, e.g. 3 rails give 3 and
        /// 12.
        /// </summary>
        private void CalculateCarriageTrolley(BOM BOM, ArtRackCarriage carriage)
        {
            BOM.AddProduct(GetRailsCount(), "56.401.020.01");
            BOM.AddProduct(GetRailsCount()*4, "56.401.451.01");
        }

        private void CalculateFloor(BOM BOM)
        {
            Floor.Calculate(BOM);
        }

        /// <summary>
        /// With 5 carriages, 2 panels and 25 hooks per panel this adds 250 hooks.
        /// </summary>
        private void CalculateHooks(BOM BOM)
        {
            int hooks = GetCarriages().Count * GetPanelCount() * Hooks;
            BOM.AddProduct(hooks, "56.401.492.01");
        }

        /// <summary>
        /// Builds one anti-tip Rail per entry in both rail sets and orders that many rail lengths
        /// at the floored system width. It then hands the same list and width to the grout
        /// calculation, e.g. 3 A rails plus 3 B rails give 6.
        /// </summary>
        private void CalculateRails(BOM BOM)
        {
            float totalWidth = (float)Math.Floor(GetWidth());
            List<Rail> rails = new List<Rail>();
            Rail R;

            foreach (ArtRackRail rail in RailsA)
            {
                R = new Rail();
                R.HasAntiTip = true;
                rails.Add(R);
            }
            foreach (ArtRackRail rail in RailsB)
            {
                R = new Rail();
                R.HasAntiTip = true;
                rails.Add(R);
            }

            BOM.AddProduct(rails.Count, ProductAPI.Format("RSRATNG/{0:#}", totalWidth));
            TelletraSystem.CalculateGrout(BOM, rails, totalWidth);
        }

        private void CalculateRamps(BOM BOM)
        {
            FrontRamp.Calculate(BOM);
            RearRamp.Calculate(BOM);
        }

        /// <summary>
        /// Order matters: the aisle must come first, because the drawing and dimension code treat
        /// the first row specially. InitializeZone needs the row lengths and widths that Configure
        /// sets.
        /// </summary>
        public void Build()
        {
            Rows.Clear();
            AddAisle(AisleWidth);
            for(int i = 0; i < CarriageCount; i++) AddCarriage();
            Configure();
            InitializeZone();
        }

        /// <summary>
        /// ConfigureRows sets the row lengths that ConfigureRails reads through GetLength.
        /// ConfigureCarriages sets carriage widths before any later step reads row widths through
        /// GetWidth. ConfigureRamps reads the rail positions, so it must follow ConfigureRails.
        /// </summary>
        public void Configure()
        {
            ConfigureRows();
            ConfigureCarriages();
            ConfigureRails();
            ConfigureRamps();
            ConfigureFloor();
        }

        /// <summary>
        /// Keeps the zone's current X and sets the width to the system width. The zone starts 4
        /// before the rack front and covers the length plus those 4, e.g. length 96 gives Y -4 and
        /// height 100.
        /// </summary>
        public override void InitializeZone()
        {
            RectangleF Z = GetZone();
            Z.Width = GetWidth();
            Z.Y = -4f;
            Z.Height= GetLength() + 4f;
            SetZone(Z);
        }

        /// <summary>
        /// Returns the flipped flag for the next carriage. A null row (the aisle) returns the flag
        /// unchanged, so aisles do not break the alternation. The first carriage gets false and
        /// uses RailsB; the second gets true and uses RailsA.
        /// </summary>
        private bool ConfigureCarriage(ArtRackCarriage carriage, bool even)
        {
            if (carriage == null) return even;

            carriage.Even = even;
            carriage.Width = CARRIAGE_WIDTH;
            even = !even;

            return even;
        }

        private void ConfigureCarriages()
        {
            bool even = false;
            foreach(ArtRackRow row in Rows)
            {
                even = ConfigureCarriage(row as ArtRackCarriage, even);
            }
        }

        private void ConfigureFloor()
        {
            Floor.SetSystem(this);
        }

        /// <summary>
        /// Removes 13 from the length and splits the remainder into at most 78-long spans. The
        /// &lt;= loop places counter + 1 rails per set starting at 3. For length 96: usable 83,
        /// counter 2, spacing 41.5, giving A rails at 3, 44.5 and 86 and B rails at 10, 51.5 and
        /// 93.
        /// </summary>
        private void ConfigureRails()
        {
            float usableLength = GetLength() - 13f;
            int counter = (int)MathService.Ceiling(usableLength / 78f);
            float distance = usableLength / counter;
            float offset = 3f;

            RailsA.Clear();
            RailsB.Clear();

            for (int i = 0; i <= counter; i++)
            {
                RailsA.Add(CreateRail(offset));
                RailsB.Add(CreateRail(offset + 7f));
                offset += distance;
            }
            foreach (ArtRackRail rail in RailsA)
            {
                rail.Width.Assign(GetRailWidth());
            }
            foreach (ArtRackRail rail in RailsB)
            {
                rail.Width.Assign(GetRailWidth());
            }
            // The first rail of each set, the one nearest the front, is marked as the front rail.
            RailsA[0].IsFront.Assign(true);
            RailsB[0].IsFront.Assign(true);
        }

        /// <summary>
        /// Both ramps take the rail width rounded up, and sit at the lowest and highest rail
        /// positions of the merged, sorted rail list, e.g. 3 and 93 for length 96.
        /// </summary>
        private void ConfigureRamps()
        {
            FrontRamp.IsFront.Assign(true);
            FrontRamp.Width.Assign(MathService.Ceiling(GetRailWidth()));
            FrontRamp.Position.Assign(GetAllRails().First.Position);

            RearRamp.IsFront.Assign(false);
            RearRamp.Width.Assign(MathService.Ceiling(GetRailWidth()));
            RearRamp.Position.Assign(GetAllRails().Last.Position);
        }

        /// <summary>
        /// Gives every row, aisle included, its back-reference and the shared length.
        /// </summary>
        private void ConfigureRows()
        {
            foreach (ArtRackRow row in Rows)
            {
                row.SetSystem(this);
                row.Length = Length;
            }
        }

        private ArtRackRail CreateRail(float value)
        {
            ArtRackRail R = new ArtRackRail();
            R.Position.Assign(value);
            return R;
        }

        /// <summary>
        /// Ramps, rails and floor are shifted so the rail width is centred in the system width.
        /// Carriages are drawn after Restore from the untranslated origin, because RenderCarriages
        /// applies its own offsets.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            // For width 101.8 and rail width 101 the shift is 0.4.
            drawer.Translate((GetWidth()-GetRailWidth()) / 2, 0, 0);
            RenderRamps(drawer);
            RenderRails(drawer);
            RenderFloor(drawer);

            drawer.Restore();

            RenderCarriages(drawer);
        }

        private void RenderCarriage(IDrawer3D G3D, ArtRackCarriage carriage)
        {
            if (carriage == null) return;
            RenderCarriageTrolleys(G3D, carriage);
            RenderCarriageCarriage(G3D, carriage);
            RenderCarriageMeshes(G3D, carriage);
        }

        /// <summary>
        /// The carriage body sits on top of the trolleys at TROLLEY_HEIGHT and is inset by the
        /// trolley overhang so it is centred over them.
        /// </summary>
        private void RenderCarriageCarriage(IDrawer3D G3D, ArtRackCarriage carriage)
        {
            G3D.DrawCube(GetTrolleyOffset(), 0, TROLLEY_HEIGHT, CARRIAGE_WIDTH, Length, CARRIAGE_HEIGHT);
        }

        /// <summary>
        /// Extrudes a tapered profile 0.1 deep and rotates it from the floor plane onto the
        /// vertical front plane, then places the handle at HANDLE_HEIGHT.
        /// </summary>
        private void RenderCarriageFrontPanel(IDrawer3D G3D)
        {
            SketchPath SP = new SketchPath();
            SP.Add(0, 0);
            SP.Add(CARRIAGE_WIDTH, 0);
            SP.Add(6.5f, 45f);
            SP.Add(TROLLEY_HEIGHT, 45f);
            SP.Add(0, 0);

            G3D.Save();

            G3D.Translate(0, 0, 0);
            G3D.Rotate(90, 1, 0, 0);
            Extrusion.Create(SP, 0.1f).Render(G3D);

            G3D.Restore();

            ModulArtHandle.Instance.Render(G3D, 6, -0.1f, HANDLE_HEIGHT, 90, 0, -90);
        }

        /// <summary>
        /// Draws one panel frame from four 2-thick bars (two uprights and a bottom and top rail) at
        /// the current translation. The caller moves along the length between panels.
        /// </summary>
        private void RenderCarriageMesh(IDrawer3D G3D, ArtRackCarriage carriage)
        {
            G3D.DrawCube(-1, 0, 0, 2, 2, ShelvingHeight);
            G3D.DrawCube(-1, GetPanelWidth() - 2, 0, 2, 2, ShelvingHeight);
            G3D.DrawCube(-1, 0, 0, 2, GetPanelWidth(), 2);
            G3D.DrawCube(-1, 0, ShelvingHeight - 2, 2, GetPanelWidth(), 2);
        }

        /// <summary>
        /// Lifted 6, which puts the mesh above the trolley and carriage body. The inner
        /// Save/Restore undoes the per-panel stepping, so the front panel is placed from the same
        /// base.
        /// </summary>
        private void RenderCarriageMeshes(IDrawer3D G3D, ArtRackCarriage carriage)
        {
            G3D.Save();
            G3D.Translate(0, 0, 6);
            G3D.DrawCube(GetTrolleyOffset(), 0, ShelvingHeight - 2, CARRIAGE_WIDTH, 2, 2);
            G3D.DrawCube(GetTrolleyOffset(), Length-2, ShelvingHeight - 2, CARRIAGE_WIDTH, 2, 2);

            G3D.Save();
            // 11.105 is half of TROLLEY_WIDTH, the trolley centre line, where the mesh plane sits.
            G3D.Translate(11.105f, 0, 0);
            ModulArtMeshPanel MP = new ModulArtMeshPanel();
            MP.SetSize(0, Length - 4f, ShelvingHeight - 2);
            MP.Render(G3D, 0, 2f, 0);


            for (int i = 0; i < GetPanelCount(); i++)
            {
                RenderCarriageMesh(G3D, carriage);
                G3D.Translate(0, GetPanelWidth(), 0);
            }

            G3D.Restore();

            G3D.Translate(GetTrolleyOffset(), -0.1f, 0);
            RenderCarriageFrontPanel(G3D);

            G3D.Restore();
        }

        /// <summary>
        /// Starts 2 up and advances by every row's width, aisles included, so each carriage lands
        /// after the rows before it.
        /// </summary>
        private void RenderCarriages(IDrawer3D G3D)
        {
            G3D.Save();

            G3D.Translate(0, 0, 2);

            foreach(ArtRackRow row in Rows)
            {
                RenderCarriage(G3D, row as ArtRackCarriage);
                G3D.Translate(row.GetWidth(), 0, 0);
            }

            G3D.Restore();
        }

        /// <summary>
        /// The trolley is centred on the rail position along the length.
        /// </summary>
        private void RenderCarriageTrolley(IDrawer3D G3D, float position)
        {
            G3D.DrawCube(0, position - TROLLEY_DEPTH/2, 0, TROLLEY_WIDTH, TROLLEY_DEPTH, TROLLEY_HEIGHT);
        }

        /// <summary>
        /// Picks the rail set through the carriage's own system reference, using RailsA when Even
        /// is set and RailsB otherwise.
        /// </summary>
        private void RenderCarriageTrolleys(IDrawer3D G3D, ArtRackCarriage carriage)
        {
            foreach (ArtRackRail rail in carriage.Even ? carriage.GetSystem().RailsA : carriage.GetSystem().RailsB)
            {
                RenderCarriageTrolley(G3D, rail.Position);
            }
        }

        private void RenderFloor(IDrawer3D G3D)
        {
            Floor.Render(G3D);
        }

        /// <summary>
        /// The material change stays inside Save/Restore so it does not carry over to other
        /// drawing; each rail is 2 deep, centred on its position.
        /// </summary>
        private void RenderRail(IDrawer3D G3D, ArtRackRail rail)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            G3D.DrawCube(0, rail.Position - 1f, 0, GetRailWidth(), 2, RAIL_HEIGHT);
            G3D.Restore();
        }

        private void RenderRails(IDrawer3D G3D)
        {
            foreach (ArtRackRail rail in RailsA) RenderRail(G3D, rail);
            foreach (ArtRackRail rail in RailsB) RenderRail(G3D, rail);
        }

        private void RenderRamps(IDrawer3D G3D)
        {
            FrontRamp.Render(G3D);
            RearRamp.Render(G3D);
        }

        /// <summary>
        /// Draws the side view first, then the front view Length + 30 to its right, over a shared
        /// floor strip.
        /// </summary>
        public override void DrawElevation(IGraphics2D G, ElevationContext context)
        {
            G.Save();

            DrawElevationFloor(G);
            DrawSide(G);

            G.Translate(Length+30f, 0);
            DrawFront(G);

            G.Restore();
        }

        /// <summary>
        /// The stack rises from the rails at 0 to the trolley at FLOOR_HEIGHT and the mesh 6 above
        /// that. Panel, carriage and handle are placed in a separate Save at the trolley inset and
        /// height 6.5 (floor plus trolley height).
        /// </summary>
        public override void DrawFront(IGraphics2D G)
        {
            G.Save();
            
            DrawFrontRails(G);

            G.Translate(0, FLOOR_HEIGHT);
            DrawFrontTrolley(G);

            G.Translate(0, 6);
            DrawFrontMesh(G);

            G.Restore();

            G.Save();
            G.Translate(GetTrolleyOffset(), 6.5f);
            DrawFrontPanel(G);
            DrawFrontCarriage(G);
            G.Translate(0, CARRIAGE_HEIGHT);
            DrawFrontHandle(G);
            G.Restore();

            DrawFrontDimensions(G);
        }

        /// <summary>
        /// Heights accumulate: trolleys at 2, carriage at 6.5 and meshes at 8, the same 8 that
        /// DrawFrontDimensions marks as the mesh base.
        /// </summary>
        public override void DrawSide(IGraphics2D G)
        {
            G.Save();

            DrawSideRamps(G);
            DrawSideRails(G);
            DrawSideFloor(G);

            G.Translate(0, FLOOR_HEIGHT);
            DrawSideTrolleys(G);
            G.Translate(0, TROLLEY_HEIGHT);
            DrawSideCarriage(G);
            G.Translate(0, CARRIAGE_HEIGHT);
            DrawSideMeshes(G);

            G.Restore();

            G.Save();
            G.Translate(0, 2);
            DrawSideHandle(G);
            DrawSideDimensions(G);
            G.Restore();
        }

        /// <summary>
        /// Both dimensions sit above the shelving: one spans a single panel and the other the full
        /// length, at different text offsets so they do not overlap.
        /// </summary>
        public void DrawSideDimensions(IGraphics2D G)
        {
            Dimension2D D;
            
            D = new Dimension2D();
            D.PtA.Create(0, 6+ShelvingHeight);
            D.PtB.Create(GetPanelWidth(), 6+ShelvingHeight);
            D.eDimension = Dimension2D.EnumDimension.Horizontal;
            D.SetDefaultTextPosition(0, 5f);
            D.Draw(G);

            D = new Dimension2D();
            D.PtA.Create(0, 6+ShelvingHeight);
            D.PtB.Create(Length, 6+ShelvingHeight);
            D.eDimension = Dimension2D.EnumDimension.Horizontal;
            D.SetDefaultTextPosition(0, 10f);
            D.Draw(G);
        }

        /// <summary>
        /// The width matches the floor strip in DrawElevationFloor: the length, the 30 gap and 70
        /// for the front view.
        /// </summary>
        public override RectangleF GetElevationSize(ElevationContext context)
        {
            return new RectangleF(0, 0, Length+30+70, ShelvingHeight+10);
        }

        private void DrawElevationFloor(IGraphics2D G)
        {
            G.DrawRectangle(-20, -2, Length+30+70, 2, Color.Black, Color.Black);
        }

        private void DrawFrontCarriage(IGraphics2D G)
        {
            G.DrawRectangle(0, 0, CARRIAGE_WIDTH, CARRIAGE_HEIGHT, Color.Black, Color.White);
        }

        /// <summary>
        /// Horizontal dimensions give the trolley and carriage widths. Vertical ones on the trolley
        /// centre line give floor to mesh base (8), a 35 span above it, the shelving height above
        /// 8, and the overall height.
        /// </summary>
        private void DrawFrontDimensions(IGraphics2D G)
        {
            Dimension2D D;
            
            D = new Dimension2D();
            D.PtA.Create(0, 0);
            D.PtB.Create(TROLLEY_WIDTH, 0);
            D.eDimension = Dimension2D.EnumDimension.Horizontal;
            D.SetDefaultTextPosition(0, -15f);
            D.Draw(G);

            D = new Dimension2D();
            D.PtA.Create(GetTrolleyOffset(), 0);
            D.PtB.Create(GetTrolleyOffset() + CARRIAGE_WIDTH, 0);
            D.eDimension = Dimension2D.EnumDimension.Horizontal;
            D.SetDefaultTextPosition(0, -10f);
            D.Draw(G);
            
            D = new Dimension2D();
            D.PtA.Create(11.105f, 0);
            D.PtB.Create(11.105f, 8);
            D.eDimension = Dimension2D.EnumDimension.Vertical;
            D.SetDefaultTextPosition(30, 0);
            D.Draw(G);

            D = new Dimension2D();
            D.PtA.Create(11.105f, 8);
            D.PtB.Create(11.105f, 43);
            D.eDimension = Dimension2D.EnumDimension.Vertical;
            D.SetDefaultTextPosition(20, 0);
            D.Draw(G);

            D = new Dimension2D();
            D.PtA.Create(11.105f, 8);
            D.PtB.Create(11.105f, 8 + ShelvingHeight);
            D.eDimension = Dimension2D.EnumDimension.Vertical;
            D.SetDefaultTextPosition(30, 0);
            D.Draw(G);

            D = new Dimension2D();
            D.PtA.Create(11.105f, 0);
            D.PtB.Create(11.105f, 8 + ShelvingHeight);
            D.eDimension = Dimension2D.EnumDimension.Vertical;
            D.SetDefaultTextPosition(40, 0);
            D.Draw(G);
        }

        private void DrawFrontHandle(IGraphics2D G)
        {
            ModulArtHandle.Instance.DrawFront(G, GetTrolleyOffset(), HANDLE_HEIGHT);
        }

        private void DrawFrontMesh(IGraphics2D G)
        {
            G.DrawRectangle(10.105f, 0, 2, ShelvingHeight, Color.Black, Color.White);
            G.DrawRectangle(0, ShelvingHeight - 2, 22.21f, 2, Color.Black, Color.White);
        }

        /// <summary>
        /// Closed outline of the tapered front panel: the full carriage width at the bottom narrows
        /// to a 2-wide top at 50.625.
        /// </summary>
        private void DrawFrontPanel(IGraphics2D G)
        {
            G.Save();

            GenericCollection<PointF> pts = new GenericCollection<PointF>();

            pts.Add(new PointF(0, 0));
            pts.Add(new PointF(CARRIAGE_WIDTH, 0));
            pts.Add(new PointF(CARRIAGE_WIDTH, 4));
            pts.Add(new PointF(6.5f, 50.625f));
            pts.Add(new PointF(4.5f, 50.625f));
            pts.Add(new PointF(0, 4f));
            pts.Add(new PointF(0, 0));

            G.DrawPolygon(pts, Color.Black, Color.White);

            G.Restore();
        }

        /// <summary>
        /// The rail strip runs 5 past each side of the 22.21 trolley (-5 to 27.21).
        /// </summary>
        private void DrawFrontRails(IGraphics2D G)
        {
            G.DrawRectangle(-5.0000, 0, 32.21f, RAIL_HEIGHT, Color.Black, Color.White);
        }

        /// <summary>
        /// The two wheels sit 4 in from each trolley edge (4 and 22.21 - 4 = 18.21).
        /// </summary>
        private void DrawFrontTrolley(IGraphics2D G)
        {
            G.DrawCircle(4f, RAIL_HEIGHT, 2f, Color.Black, Color.Black);
            G.DrawCircle(18.210f, RAIL_HEIGHT, 2f, Color.Black, Color.Black);
            G.DrawRectangle(0, 0, TROLLEY_WIDTH, TROLLEY_HEIGHT, Color.Black, Color.White);
        }

        private void DrawSideCarriage(IGraphics2D G)
        {
            G.DrawRectangle(0, 0, Length, CARRIAGE_HEIGHT, Color.Black, Color.White);
        }

        private void DrawSideFloor(IGraphics2D G)
        {
            Floor.DrawSide(G);
        }

        /// <summary>
        /// Mirrored across the Y axis so the handle is drawn facing the opposite way from the side
        /// view.
        /// </summary>
        private void DrawSideHandle(IGraphics2D G)
        {
            G.Save();
            G.MirrorAxisY(0);
            ModulArtHandle.Instance.DrawSide(G, 0, 39.5f);
            G.Restore();
        }

        /// <summary>
        /// The mesh panel is inset 2 inside the four frame bars, hence the 4 subtracted from both
        /// sizes.
        /// </summary>
        private void DrawSideMesh(IGraphics2D G)
        {
            G.Save();
            ModulArtMeshPanel MP = new ModulArtMeshPanel();
            MP.SetSize(0, GetPanelWidth() - 4f, ShelvingHeight - 4f);
            MP.DrawSide(G, 2f, 2f);
            G.DrawRectangle(0, 0, GetPanelWidth(), 2, Color.Black, Color.White);
            G.DrawRectangle(0, ShelvingHeight - 2, GetPanelWidth(), 2, Color.Black, Color.White);
            G.DrawRectangle(0, 0, 2, ShelvingHeight, Color.Black, Color.White);
            G.DrawRectangle(GetPanelWidth() - 2, 0, 2, ShelvingHeight, Color.Black, Color.White);
            G.Restore();
        }

        private void DrawSideMeshes(IGraphics2D G)
        {
            G.Save();
            for (int i = 0; i < GetPanelCount(); i++)
            {
                DrawSideMesh(G);
                G.Translate(GetPanelWidth(), 0);
            }
            G.Restore();
        }

        private void DrawSideRails(IGraphics2D G)
        {
            foreach (ArtRackRail rail in GetAllRails())
            {
                G.DrawRectangle(rail.Position - 1f, 0, 2, RAIL_HEIGHT, Color.Black, Color.White);
            }
        }

        private void DrawSideRamps(IGraphics2D G)
        {
            FrontRamp.DrawSide(G);
            RearRamp.DrawSide(G);
        }

        private void DrawSideTrolley(IGraphics2D G)
        {
            G.DrawRectangle(-TROLLEY_DEPTH/2, 0, TROLLEY_DEPTH, TROLLEY_HEIGHT, Color.Black, Color.White);
            G.DrawRectangle(-1, -0.625, 2, 0.625, Color.Black, Color.Black);
        }

        /// <summary>
        /// Only RailsA trolleys appear in the side view.
        /// </summary>
        private void DrawSideTrolleys(IGraphics2D G)
        {
            foreach (ArtRackRail rail in RailsA)
            {
                G.Save();
                G.Translate(rail.Position, 0);
                DrawSideTrolley(G);
                G.Restore();
            }
        }

        /// <summary>
        /// Halves the text height each time painting begins.
        /// </summary>
        public override void BeforePaint(IGraphics2D G)
        {
            G.TextHeight /= 2;
        }

        /// <summary>
        /// Returns a new collection, so sorting never reorders RailsA or RailsB. Ramps, side rails
        /// and rail dimensions rely on its front-to-back order.
        /// </summary>
        public GenericCollection<ArtRackRail> GetAllRails()
        {
            GenericCollection<ArtRackRail> all = new GenericCollection<ArtRackRail>();
            all.AddCollection(RailsA);
            all.AddCollection(RailsB);
            all.Sort((rail1, rail2) => rail1.Position.Value.CompareTo(rail2.Position.Value));
            return all;
        }

        /// <summary>
        /// Runs Configure on every plan draw, so rails, ramps and row lengths are regenerated from
        /// the current settings before drawing.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            Configure();

            drawer.Save();

            drawer.Translate((GetWidth()- GetRailWidth()) / 2, 0);
            DrawPlanRamps(drawer);
            DrawPlanRails(drawer);
            DrawPlanFloor(drawer, false);

            drawer.Restore();

            DrawPlanCarriages(drawer);
            DrawPlanShelvings(drawer);
            DrawPlanDimensions(drawer);
        }

        /// <summary>
        /// Bases start at the trolley inset and step by each row's width.
        /// </summary>
        private void DrawPlanCarriages(IGraphics2D G)
        {
            G.Save();
            G.Translate(GetTrolleyOffset(), 0);

            foreach(ArtRackRow row in Rows)
            {
                row.DrawPlanBase(G);
                G.Translate(row.GetWidth(), 0);
            }

            G.Restore();
        }

        /// <summary>
        /// Width and length use named dimensions that BuildSubObjects also registers. The first row
        /// is measured from 0, and the trolley offset is added once after it, so with offset 5.605
        /// and a first row of width 37 the second row starts at 42.605.
        /// </summary>
        private void DrawPlanDimensions(IGraphics2D G)
        {
            Dimension2D D;

            D = GetNamedDimension("DimWidth");
            D.eDimension = Dimension2D.EnumDimension.Horizontal;
            D.PtA.Create(0, GetLength());
            D.PtB.Create(GetWidth(), GetLength());
            D.SetDefaultTextPosition(0, 20f);
            D.Draw(G);

            D = GetNamedDimension("DimLength");
            D.eDimension = Dimension2D.EnumDimension.Vertical;
            D.PtA.Create(GetWidth(), 0);
            D.PtB.Create(GetWidth(), GetLength());
            D.SetDefaultTextPosition(20f, 0);
            D.Draw(G);

            float position = 0f;
            foreach(ArtRackRow row in Rows)
            {
                DrawPlanRowDimension(G, row, position);
                if (position == 0f) position += GetTrolleyOffset();
                position += row.GetWidth();
            }
        }

        private void DrawPlanFloor(IGraphics2D G, bool comment)
        {
            Floor.DrawPlan(G, comment);
        }

        /// <summary>
        /// Rail spacing dimensions are drawn only in the Rails and Plywood views, the same views in
        /// which BuildSubObjects registers them.
        /// </summary>
        private void DrawPlanRails(IGraphics2D G)
        {
            foreach (ArtRackRail rail in RailsA)
            {
                rail.DrawLayout(G);
            }
            foreach (ArtRackRail rail in RailsB)
            {
                rail.DrawLayout(G);
            }
            DrawPlanFloor(G, true);
            switch(RoomView.Current)
            {
                case RoomView.View.Rails:
                case RoomView.View.Plywood:
                    DrawPlanRailsDimensions(G);
                    break;
            }
        }

        /// <summary>
        /// Dimensions each gap between consecutive sorted rails along the right edge. Names are
        /// numbered by gap, so n rails give n - 1 dimensions, matching the loop in BuildSubObjects.
        /// </summary>
        private void DrawPlanRailsDimensions(IGraphics2D G)
        {
            GenericCollection<ArtRackRail> allRails = GetAllRails();

            for (int i = 0; i < allRails.Count - 1; i++)
            {
                ArtRackRail r1 = allRails[i];
                ArtRackRail r2 = allRails[i + 1];


                string name = string.Format("RailDim{0}", i);

                Dimension2D D;

                D = GetNamedDimension(name);
                D.eDimension = Dimension2D.EnumDimension.Vertical;
                D.PtA.Create(GetWidth(), r1.Position);
                D.PtB.Create(GetWidth(), r2.Position);
                D.SetDefaultTextPosition(10f, 0);
                D.Draw(G);

            }
        }

        private void DrawPlanRamps(IGraphics2D G)
        {
            FrontRamp.DrawPlan(G);
            RearRamp.DrawPlan(G);
        }

        /// <summary>
        /// The dimension spans row.Width, not row.GetWidth.
        /// </summary>
        private void DrawPlanRowDimension(IGraphics2D G, ArtRackRow row, float position)
        {
            string name = string.Format("RowDim{0}", row.GetSystem().GetRowIndex(row));
            Dimension2D D = row.GetSystem().GetNamedDimension(name);
            D.PtA.Create(position, row.GetSystem().GetLength());
            D.PtB.Create(position + row.Width, row.GetSystem().GetLength());
            D.SetDefaultTextPosition(0, 10f);
            D.Draw(G);
        }

        /// <summary>
        /// The trolley inset is applied once, before the first carriage; any aisle ahead of it is
        /// drawn from 0.
        /// </summary>
        private void DrawPlanShelvings(IGraphics2D G)
        {
            G.Save();

            bool first = true;

            foreach(ArtRackRow row in Rows)
            {
                if (first && row as ArtRackCarriage != null)
                {
                    G.Translate(GetTrolleyOffset(), 0);
                    first = false;
                }

                row.DrawPlan(G);

                G.Translate(row.GetWidth(), 0);
            }

            G.Restore();
        }

        /// <summary>
        /// Hit-tests slots that start at the trolley inset and are each row's width wide and Length
        /// tall. Every row is deselected first, and a RectangleF excludes its right edge, so
        /// adjacent slots never both match and at most one row ends up selected.
        /// </summary>
        public override void MouseSelect(PointF point)
        {
            RectangleF rect = new RectangleF(0, 0, 0, Length);
            rect.X += GetTrolleyOffset();

            foreach (ArtRackRow row in Rows)
            {
                row.Selected = false;
                rect.Width = row.GetWidth();
                if (rect.Contains(point.X, point.Y)) row.Selected = true;
                rect.X += row.GetWidth();
            }
            CanvasEnvironment.Redraw();
        }

        public override void InitializeContextMenu(MenuCommand menuCommand)
        {
            menuCommand.Clear();
            menuCommand.Append(new GenericMenuCommand("Properties ...", null, "Properties", CommandProperties));
        }

        private void CommandProperties()
        {
            ShowProperties();
        }

        public void InitializeRails()
        {
        }

        public void DrawRail(IGraphics2D G)
        {
            DrawPlanRamps(G);
            DrawPlanRails(G);
        }

        public GenericCollection<Rail> GetRails()
        {
            return null;
        }

        public float GetRailLength()
        {
            return GetWidth();
        }

        public PointF GetRailsRearPoint()
        {
            return new PointF();
        }

        public string GetRailComment()
        {
            return "";
        }

        /// <summary>
        /// Registers the named dimensions for the current view. The names must match those produced
        /// while drawing, or the registered objects will differ from the drawn ones.
        /// </summary>
        public override void BuildSubObjects()
        {
            SubObjects.Clear();

            AddObject(GetNamedDimension("DimWidth"));
            AddObject(GetNamedDimension("DimLength"));

            switch (RoomView.Current)
            {
                case RoomView.View.Layout:
                    foreach (ArtRackRow row in Rows)
                    {
                        string name = string.Format("RowDim{0}", row.GetIndex());
                        Dimension2D dimension = GetNamedDimension(name);
                        AddObject(dimension);
                    }
                    break;

                case RoomView.View.Rails:
                case RoomView.View.Plywood:
                    for (int i = 0; i < GetAllRails().Count - 1; i++)
                    {
                        string name = string.Format("RailDim{0}", i);
                        Dimension2D dimension = GetNamedDimension(name);
                        AddObject(dimension);
                    }
                    break;
            }
        }

        /// <summary>
        /// Null dimensions are skipped.
        /// </summary>
        private void AddObject(Object2D obj)
        {
            if (obj == null) return;
            SubObjects.Add(obj);
        }

        /// <summary>
        /// Rebuilds the rows only when OK set Result. Result defaults to false, so closing the
        /// dialog any other way reports Cancel and keeps the current rows.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowProperties()
        {
            InitializeForm();
            Form.ShowDialog();
            if (Form.Result)
            {
                Build();
            }
            CanvasEnvironment.Redraw();
            return Form.Result ? global::System.Windows.Forms.DialogResult.OK : global::System.Windows.Forms.DialogResult.Cancel;
        }

        private void CancelButtonClick()
        {
            Form.Result = false;
            Form.Close();
        }

        class ArtRackForm : WindowsNET.Form
        {
            public Button cancelButton;
            public ComboBox aisleWidthComboBox;
            public Label aisleWidthLabel;
            public ComboBox carriageCountComboBox;
            public Label carriageCountLabel;
            public Table generalTable;
            public ComboBox handleComboBox;
            public Label handleLabel;
            public ComboBox hooksComboBox;
            public Label hooksLabel;
            public ComboBox lengthComboBox;
            public Label lengthLabel;
            public GroupBox mainGroupBox;
            public HBox mainHBox;
            public VBox mainVBox;
            public Button okButton;
            public bool Result;
            public HBox resultHBox;
            public ComboBox shelvingHeightComboBox;
            public Label shelvingHeightLabel;
        }

        public enum HandleEnum
        {
            Manual,
            Mechanical
        }

        /// <summary>
        /// Builds a fresh dialog. Length choices are 48, 96, 144 and 192; aisle widths run 24 to
        /// 100 in steps of 1, carriages 1 to 40, shelving heights 72 to 120 in steps of 12, and
        /// hooks 0 to 100.
        /// </summary>
        private void InitializeForm()
        {
            Form = new ArtRackForm
            {
                Text = "ArtRack Lateral",
                mainVBox = new VBox(),
                mainHBox = new HBox(),
                mainGroupBox = new GroupBox("General"),
                resultHBox = new HBox(),
                okButton = new Button("OK"),
                cancelButton = new Button("Cancel"),
                generalTable = new Table()
            };

            Form.generalTable.SetColumnCount(2);

            Form.handleLabel = new Label("Handle : ");
            Form.handleComboBox = new ComboBox();
            Form.handleComboBox.Clear();
            Form.handleComboBox.AddItem("Manual", HandleEnum.Manual);
            Form.handleComboBox.SelectValue(Handle.Value);

            Form.lengthLabel = new Label("Length : ");
            Form.lengthComboBox = new ComboBox();
            Form.lengthComboBox.Clear();
            for (float i = 48f; i <= 192f; i += 48f)
            {
                Form.lengthComboBox.AddItem(Measure.Format(i), i);
            }
            Form.lengthComboBox.SelectValue(Length.Value);

            Form.aisleWidthLabel = new Label("Aisle Width : ");
            Form.aisleWidthComboBox = new ComboBox();
            for (float i = 24f; i <= 100f; i += 1f)
            {
                Form.aisleWidthComboBox.AddItem(Measure.Format(i), i);
            }
            Form.aisleWidthComboBox.SelectValue(AisleWidth.Value);

            Form.carriageCountLabel = new Label("Carriage Count : ");
            Form.carriageCountComboBox = new ComboBox();
            for (int i = 1; i <= 40; i++)
            {
                Form.carriageCountComboBox.AddItem(i.ToString(), i);
            }
            Form.carriageCountComboBox.SelectValue(CarriageCount.Value);

            Form.shelvingHeightLabel = new Label("Shelving Height : ");
            Form.shelvingHeightComboBox = new ComboBox();
            for (float i = 72f; i <= 120f; i += 12f)
            {
                Form.shelvingHeightComboBox.AddItem(Measure.Format(i), i);
            }
            Form.shelvingHeightComboBox.SelectValue(ShelvingHeight.Value);

            Form.hooksLabel = new Label("Hooks per Panel : ");
            Form.hooksComboBox = new ComboBox();
            for (int i = 0; i <= 100; i += 1)
            {
                Form.hooksComboBox.AddItem(i.ToString(), i);
            }
            Form.hooksComboBox.SelectValue(Hooks.Value);

            Form.resultHBox.Add(Form.okButton);
            Form.resultHBox.Add(Form.cancelButton);
            Form.mainVBox.Add(Form.mainHBox);
            Form.mainVBox.Add(Form.resultHBox);
            Form.mainHBox.Add(Form.mainGroupBox);
            Form.generalTable.Add(Form.handleLabel);
            Form.generalTable.Add(Form.handleComboBox);
            Form.generalTable.Add(Form.lengthLabel);
            Form.generalTable.Add(Form.lengthComboBox);
            Form.generalTable.Add(Form.aisleWidthLabel);
            Form.generalTable.Add(Form.aisleWidthComboBox);
            Form.generalTable.Add(Form.carriageCountLabel);
            Form.generalTable.Add(Form.carriageCountComboBox);
            Form.generalTable.Add(Form.shelvingHeightLabel);
            Form.generalTable.Add(Form.shelvingHeightComboBox);
            Form.generalTable.Add(Form.hooksLabel);
            Form.generalTable.Add(Form.hooksComboBox);
            Form.generalTable.Add(new DataCheckBox(FrontRamp.Exists, "Front Ramp"));
            Form.generalTable.Add(FrontRamp.CreateWindow());
            Form.generalTable.Add(new DataCheckBox(RearRamp.Exists, "Rear Ramp"));
            Form.generalTable.Add(RearRamp.CreateWindow());
            Form.generalTable.Add(new DataCheckBox(Floor.Exists, "Floor"));
            Form.generalTable.Add(Floor.CreateWindow());
            Form.mainGroupBox.Add(Form.generalTable);

            Form.Add(Form.mainVBox);

            // Without edit rights both the OK button and the settings group are disabled, so only
            // Cancel remains.
            Form.okButton.Enabled = MoClientAccess.CanEditDocument();
            Form.mainGroupBox.Enabled = MoClientAccess.CanEditDocument();

            Form.okButton.Click += OkButtonClick;
            Form.cancelButton.Click += CancelButtonClick;
        }

        /// <summary>
        /// Copies the selections into the Data fields and closes the dialog; ShowProperties then
        /// runs Build so the new values take effect.
        /// </summary>
        private void OkButtonClick()
        {
            Length.Assign(Form.lengthComboBox.GetSelectedValue<float>());
            AisleWidth.Assign(Form.aisleWidthComboBox.GetSelectedValue<float>());
            CarriageCount.Assign(Form.carriageCountComboBox.GetSelectedValue<int>());
            ShelvingHeight.Assign(Form.shelvingHeightComboBox.GetSelectedValue<float>());
            Hooks.Assign(Form.hooksComboBox.GetSelectedValue<int>());
            Form.Result = true;
            Form.Close();
        }
    }
}
