/*
 * Models a pull-out shelving system whose size comes from editable rail, shelving, aisle and
 * ceiling values. It turns that geometry into a bill of materials, a 3D model, and 2D plan,
 * elevation and side drawings. Build fills the shared CeilingSupport with one ceiling guide per
 * rail and a row of braces across the width, and the pricing, rendering and layout code read those
 * lists rather than recomputing them. DrawPlan and ShowProperties call Build themselves, but
 * Calculate and Render use whatever the last Build left, so Build must run after any property
 * change before those two. Rails, meshes and guides are placed at the same offsets in every view,
 * derived from GetSystemDepth, GetSystemWidth and GetMeshOffset.
 */
namespace Tortatia.MoSystems.Pullout
{
    using Foundation.Canvas;
    using Foundation.Data;
    using Foundation.Drawing3D;
    using Tortatia.MoDraw;
    using MoMoney;
    using Tortatia.Products.Shared;
    using ModulArt;
    using ArtPanels;
    using Tortatia.MoSystems.Telletra;
    using ProductsNET;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Utils.Core;

    /// <summary>
    /// Implements IRails so it can be drawn as a rail layout, but its rail members return fixed
    /// values and DrawRail reuses the plan drawing.
    /// </summary>
    public class PulloutSystem : CoreSystem, IRails
    {
        /// <summary>
        /// Panel frame size passed to the ArtPanel elevation helpers; FRAME_HEIGHT is also the
        /// height of the base strip under the front panels and the lift applied to the side-view
        /// panels.
        /// </summary>
        private const float FRAME_WIDTH = 1.383f;
        private const float FRAME_HEIGHT = 1.383f;
        private const float FRAME_DEPTH = 2;
        /// <summary>
        /// Height from the floor to the bottom of the shelving, used by the side dimensions, the
        /// front brace rod lines and the ceiling check in Validate.
        /// </summary>
        private const float WHEEL_HEIGHT = 5.21875f;
        private const float BUMPER_WIDTH = 2;
        private const float BUMPER_DEPTH = 1;
        /// <summary>
        /// Serves both as the smallest section MathService.GetSections may cut and as the clearance
        /// Validate requires above the wheels and shelving.
        /// </summary>
        private const float MINIMUM_TOP_HEIGHT = 12;

        /// <summary>
        /// Shared geometry filled by Build; the field is readonly, so the instance stays the same
        /// while its extents and lists are rewritten on each Build.
        /// </summary>
        public readonly CeilingSupport CeilingSupport = new CeilingSupport();
        /// <summary>
        /// Editable values wrapped in Data&lt;T&gt; and read through Value. The defaults give a
        /// depth of 12 × (5 − 1) = 48 and, with dual shelving, a width of 52 + 48 + 52 = 152.
        /// </summary>
        public Foundation.Data.Data<float> AisleWidth = new Foundation.Data.Data<float>(48);
        public Foundation.Data.Data<float> CeilingHeight = new Foundation.Data.Data<float>(120);
        public Foundation.Data.Data<bool> DualShelving = new Foundation.Data.Data<bool>(true);
        public Foundation.Data.Data<float> RailDistance = new Foundation.Data.Data<float>(12);
        public Foundation.Data.Data<int> RailsCount = new Foundation.Data.Data<int>(5);
        public Foundation.Data.Data<string> HookChoice = new Foundation.Data.Data<string>("56.401.492.01");
        /// <summary>
        /// Hooks per rail per side; at the default 0, CalculateHooks adds its lines with a quantity
        /// of 0.
        /// </summary>
        public Foundation.Data.Data<int> HooksCount = new Foundation.Data.Data<int>(0);
        public Foundation.Data.Data<float> ShelvingHeight = new Foundation.Data.Data<float>(96);
        public Foundation.Data.Data<float> ShelvingWidthLeft = new Foundation.Data.Data<float>(48);
        public Foundation.Data.Data<float> ShelvingWidthRight = new Foundation.Data.Data<float>(48);
        public FloorOption FloorOption;
        public RampOption FrontRamp;
        public RampOption RearRamp;

        /// <summary>
        /// Order matters: guides take their span from the extents BuildBase sets, and braces take
        /// their orientation from GuideBottom and GuideTop. InitializeZone then sizes the zone from
        /// the same width and depth.
        /// </summary>
        public void Build()
        {
            BuildBase();
            BuildGuides();
            BuildBraces();
            InitializeZone();
        }

        /// <summary>
        /// Sets the guide extents to the full system rectangle: 0 to GetSystemWidth across and 0 to
        /// GetSystemDepth deep.
        /// </summary>
        private void BuildBase()
        {
            CeilingSupport.GuideLeft = 0;
            CeilingSupport.GuideRight = GetSystemWidth();
            CeilingSupport.GuideBottom = 0;
            CeilingSupport.GuideTop = GetSystemDepth();
            // With the values just assigned, |GuideBottom| is 0 and GuideTop − depth is 0, so the
            // test is 0 > 0 and the else branch runs, leaving GuideBottom at 0 and GuideTop at the
            // depth.
            if (Math.Abs(CeilingSupport.GuideBottom) > (CeilingSupport.GuideTop - this.GetSystemDepth()))
            {
                CeilingSupport.GuideBottom = 0;

            }
            else
            {
                CeilingSupport.GuideTop = GetSystemDepth();
            }
        }

        /// <summary>
        /// Every brace spans the guide height (GuideTop − GuideBottom, which is the system depth
        /// after BuildBase), and braces are spread across the width at the positions GetPositions
        /// centres for a step of 48.
        /// </summary>
        private void BuildBraces()
        {
            float height = CeilingSupport.GuideTop - CeilingSupport.GuideBottom;
            // BraceOrient is the transform that RenderBraces and DrawLayoutBraces apply before
            // drawing braces. With GuideBottom at 0, the origin sits at (0, height) and is turned
            // −90 degrees, so each brace's own X runs along the depth and its Y gives its place
            // across the width.
            if (CeilingSupport.GuideBottom == 0)
            {
                CeilingSupport.BraceOrient.X = 0;
                CeilingSupport.BraceOrient.Y = height;
                CeilingSupport.BraceOrient.Angle = -90;
            }
            else
            {
                CeilingSupport.BraceOrient.X = GetSystemWidth();
                CeilingSupport.BraceOrient.Y = GetSystemDepth() - height;
                CeilingSupport.BraceOrient.Angle = 90;
            }
            // Cleared first, so repeated Build calls replace the braces rather than append to
            // them.
            CeilingSupport.Braces.Clear();
            // Example: a width of 152 gives a span of 144 shifted right by 4, so the braces lie
            // between 4 and 148.
            foreach (float position in GetPositions(GetSystemWidth(), 48))
            {
                CeilingSupport.Braces.Add(CreateBrace(0, position, 0, height));
            }
        }

        /// <summary>
        /// Takes the points GenericService.GetFloats produces from 0 to the largest multiple of
        /// maxSections that fits in length, and shifts each by half the leftover so the set is
        /// centred. Example: length 152 with maxSections 48 gives newLength 144 and moveLeft 4;
        /// length 48 gives moveLeft 0.
        /// </summary>
        private IList<float> GetPositions(float length, float maxSections)
        {
            float newLength = MathService.Floor(length / maxSections) * maxSections;
            float moveLeft = (length - newLength) / 2;
            return GenericService.GetFloats(0, newLength, maxSections).Select(position => moveLeft + position).ToList();
        }

        /// <summary>
        /// Creates one guide per rail, at the same offsets that RenderRails, RenderMeshes and
        /// GetRails use, each running the full span from GuideLeft to GuideRight.
        /// </summary>
        private void BuildGuides()
        {
            // Cleared first, so a rebuild replaces the guides rather than appending to them.
            CeilingSupport.Guides.Clear();
            foreach(float offset in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                CeilingSupport.Guide guide = CreateGuide(CeilingSupport.GuideLeft, offset, CeilingSupport.GuideRight - CeilingSupport.GuideLeft);
                CeilingSupport.Guides.Add(guide);
            }
        }

        /// <summary>
        /// Builds a brace at (x, y) of the given length. Lengths holds the drawn sections and
        /// Threads holds the positions where threaded rods hang. Thread positions come from the
        /// system depth, not from length, so DrawLayoutBrace_Threads and RenderThread shift them by
        /// length − depth.
        /// </summary>
        private CeilingSupport.Brace CreateBrace(float x, float y, float angle, float length)
        {
            CeilingSupport.Brace result = new CeilingSupport.Brace();
            result.X = x;
            result.Y = y;
            result.Length = length;
            // The brace is split into sections of at most 144 (48 * 3), with MINIMUM_TOP_HEIGHT as
            // the smallest piece the split may produce. DrawLayoutBrace_Brace relies on
            // Lengths to draw sections and joints.
            result.Lengths = MathService.GetSections(length, 48 * 3, MINIMUM_TOP_HEIGHT, true);
            // With the default depth of 48 the span is exactly 48, so the threads get no shift.
            foreach (float position in GetPositions(GetSystemDepth(), 48))
            {
                result.Threads.Add(position);
            }
            return result;
        }

        /// <summary>
        /// Builds a guide the way CreateBrace builds a brace, but without threads. Its sections are
        /// reversed, so DrawLayoutGuide lays them out from X in the opposite order to the one
        /// GetSections returns.
        /// </summary>
        private CeilingSupport.Guide CreateGuide(float x, float y, float length)
        {
            CeilingSupport.Guide result = new CeilingSupport.Guide();
            result.X = x;
            result.Y = y;
            List<float> lengths = MathService.GetSections(length, 48 * 3, MINIMUM_TOP_HEIGHT, true);
            lengths.Reverse();
            result.Length = length;
            result.Lengths = lengths;
            return result;
        }

        /// <summary>
        /// Vertical gap between the top of the shelving, which sits 5 up on its wheels, and the
        /// ceiling; the defaults give 120 − (5 + 96) = 19.
        /// </summary>
        private float GetRodLength()
        {
            return CeilingHeight.Value - (5 + ShelvingHeight.Value);
        }

        /// <summary>
        /// Each step adds its own BOM lines under the system's global name, and a fresh
        /// PulloutFloor prices the floor. Guide and brace counts come from CeilingSupport as the
        /// last Build left it.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote)
        {
            quote.SetSystemName(GetGlobalName());
            CalculateRails(quote);
            CreatePulloutFloor().Calculate(quote);
            CalculateMeshes(quote);
            CalculateGuides(quote);
            CalculateSideBackWallAngles(quote);
            CalculateBumperStopper(quote);
            CalculateBraces(quote);
            CalculateHooks(quote);
        }

        /// <summary>
        /// Prices one brace: its purchased pieces, the joints between them, and the threaded rods
        /// with their fittings.
        /// </summary>
        private void CalculateBrace(MoMoney.BOM quote, CeilingSupport.Brace brace)
        {
            CalculateBraceBraces(quote, brace);
            CalculateBraceJoints(quote, brace);
            CalculateBraceThreadedRods(quote, brace);
        }

        /// <summary>
        /// Hooks are counted per rail per side: RailsCount × HooksCount, added again for the right
        /// side when dual shelving is on. Example: 5 rails with 2 hooks each give two lines of 10.
        /// </summary>
        private void CalculateHooks(BOM quote)
        {
            quote.AddProduct(RailsCount.Value * HooksCount.Value, HookChoice.Value, "", "", Material.MaterialEnum.Normal);
            if (DualShelving.Value)
            {
                quote.AddProduct(RailsCount.Value * HooksCount.Value, HookChoice.Value, "", "", Material.MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Adds one product per section of the given length, split into pieces of at most 120, with
        /// each code carrying the section size in the 0000_8TH format that ProductAPI.Format
        /// applies.
        /// </summary>
        private void CalculateBraceBrace(MoMoney.BOM quote, float length)
        {
            foreach(float section in MathService.GetSections(length, 120, MINIMUM_TOP_HEIGHT, false))
            {
                quote.AddProduct(1, ProductAPI.Format("56.401.596.{0:0000_8TH}", section), "", "", Material.MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Purchased pieces are at most 120 long, while the drawn brace.Lengths use pieces up to
        /// 144, so the priced and drawn lists can differ in count.
        /// </summary>
        private void CalculateBraceBraces(MoMoney.BOM quote, CeilingSupport.Brace brace)
        {
            foreach (float section in MathService.GetSections(brace.Length, 120, MINIMUM_TOP_HEIGHT, false))
            {
                quote.AddProduct(1, ProductAPI.Format("56.401.596.{0:0000_8TH}", section), "", "",  Material.MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Joints are sections minus one: a brace cut into 2 pieces needs 1 joint, and a one-piece
        /// brace gives a quantity of 0.
        /// </summary>
        private void CalculateBraceJoints(MoMoney.BOM quote, CeilingSupport.Brace brace)
        {
            quote.AddProduct(MathService.GetSections(brace.Length, 120, MINIMUM_TOP_HEIGHT, false).Count - 1, "56.401.594.01", "", "", Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// Besides its own parts, each brace adds one PULLOUT-001 and one PULLOUT-003.
        /// </summary>
        private void CalculateBraces(BOM BOM)
        {
            foreach (CeilingSupport.Brace brace in CeilingSupport.Braces)
            {
                CalculateBrace(BOM, brace);

                BOM.AddProduct(1, "PULLOUT-001", "", "", Material.MaterialEnum.Normal);
                BOM.AddProduct(1, "PULLOUT-003", "", "", Material.MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Adds one rod and one PULLOUT-002 per thread position; the rod size is the rod length
        /// less 1, so the defaults order rods of 18.
        /// </summary>
        private void CalculateBraceThreadedRods(BOM BOM, CeilingSupport.Brace brace)
        {
            BOM.AddProduct(brace.Threads.Count, ProductAPI.Format("00.601.809.{0:8TH}", this.GetRodLength() - 1), "", "", Material.MaterialEnum.Normal);
            BOM.AddProduct(brace.Threads.Count, "PULLOUT-002", "", "", Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// A guide's cost is its junction plates plus its pieces.
        /// </summary>
        private void CalculateGuide(MoMoney.BOM quote, CeilingSupport.Guide guide)
        {
            CalculateGuideJonctionPlate(quote, guide);
            CalculateGuide(quote, guide.Length);
        }

        /// <summary>
        /// Splits GetSystemWidth rather than the length argument; BuildGuides gives every guide
        /// that width as its length. It also adds PULLOUT-004 once per brace on each guide, so 5
        /// guides and 4 braces add five lines of 4.
        /// </summary>
        private void CalculateGuide(MoMoney.BOM quote, float length)
        {
            foreach (float section in MathService.GetSections(this.GetSystemWidth(), 144, MINIMUM_TOP_HEIGHT, false))
            {
                quote.AddProduct(1, ProductAPI.Format("56.401.540.{0:0000_8TH}", section), "", "", Material.MaterialEnum.Normal);
            }
            quote.AddProduct(CeilingSupport.Braces.Count, "PULLOUT-004", "", "", Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// Adds two plates per joint between the guide's sections: a one-piece guide gets 0, and a
        /// three-piece guide gets 4.
        /// </summary>
        private void CalculateGuideJonctionPlate(MoMoney.BOM quote, CeilingSupport.Guide guide)
        {
            quote.AddProduct(2 * (guide.Lengths.Count - 1), "23.621.405.01", "", "", Material.MaterialEnum.Normal);
        }

        private void CalculateGuides(MoMoney.BOM quote)
        {
            foreach(CeilingSupport.Guide guide in CeilingSupport.Guides)
            {
                CalculateGuide(quote, guide);
            }
        }

        /// <summary>
        /// Left meshes are always priced; right meshes only when dual shelving is on.
        /// </summary>
        private void CalculateMeshes(MoMoney.BOM quote)
        {
            CalculateMesh(quote, this.ShelvingWidthLeft.Value, this.ShelvingHeight.Value);
                if (DualShelving)
            {
                CalculateMesh(quote, this.ShelvingWidthRight.Value, this.ShelvingHeight.Value);
            }
        }

        private void CalculateMesh(MoMoney.BOM quote, float width, float height)
        {
            int carriageCount = GetCarriageCount(width);
            string PO = ProductAPI.Format("PO{0:#}C{1:0000_8TH}.{2:0000_8TH}.01",
                carriageCount,
                width,
                height);
            quote.AddProduct(RailsCount.Value, PO, "", "", Material.MaterialEnum.Normal);
            quote.AddProduct(RailsCount.Value, "56.401.606.01", "", "", Material.MaterialEnum.Normal);
            // Ceiling of RailsCount / 10: 5 rails give 1, 10 give 1, and 11 give 2.
            int railsGroup = (int)Math.Ceiling(RailsCount.Value / 10.0f);
            quote.AddProduct(railsGroup, "C38.686.002", "", "", Material.MaterialEnum.Normal);
            
        }

        /// <summary>
        /// Adds RailsCount rail lines sized to the system width, then grout computed by
        /// TelletraSystem from the rail list that GetRails builds.
        /// </summary>
        private void CalculateRails(MoMoney.BOM quote)
        {
            GenericCollection<Tortatia.Products.Shared.Rail> rails = this.GetRails();
            float systemWidth = GetSystemWidth();
            quote.AddProduct(RailsCount.Value, ProductAPI.Format("RSRNG/{0:#}", systemWidth), "", "", Material.MaterialEnum.Normal);
            TelletraSystem.CalculateGrout(quote, rails, systemWidth);
        }

        /// <summary>
        /// Two bumper stoppers per rail.
        /// </summary>
        private void CalculateBumperStopper(BOM quote)
        {
            quote.AddProduct(RailsCount.Value * 2, "56.401.607.01", "", "", Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// Wall angles run along the depth and along the width, each shortened by 24 but never
        /// below 24, and are split into pieces of at most 120.
        /// </summary>
        private void CalculateSideBackWallAngles(MoMoney.BOM quote)
        {
            // Example with defaults: depth 48 − 24 = 24, and width 152 − 24 = 128, which is over
            // 120 and so is cut into at least two pieces.
            float depth = Math.Max(24, GetSystemDepth() - 24);
            float width = Math.Max(24, GetSystemWidth() - 24);
            List<float> depthSections = MathService.GetSections(depth, 40 * 3, MINIMUM_TOP_HEIGHT, false);
            List<float> widthSections = MathService.GetSections(width, 40 * 3, MINIMUM_TOP_HEIGHT, false);
            foreach(float section in depthSections)
            {
                quote.AddProduct(1, ProductAPI.Format("56.401.599.{0:0000_8TH}", section), "", "", Material.MaterialEnum.Normal); ;
            }
            foreach(float section in widthSections)
            {
                quote.AddProduct(1, ProductAPI.Format("56.401.599.{0:0000_8TH}", section), "", "", Material.MaterialEnum.Normal);
            }
        }


        /// <summary>
        /// Everything is drawn on top of the floor: the origin is raised by the floor height, the
        /// floor is drawn, then rails, meshes, guides and braces, and Restore undoes the lift for
        /// the caller.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            PulloutFloor floor = CreatePulloutFloor();
            drawer.Save();
            drawer.Translate(0, 0, floor.GetFloorHeight());
            floor.Render(drawer);
			this.RenderRails(drawer);
            this.RenderMeshes(drawer);
            this.RenderGuides(drawer);
            this.RenderBraces(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Uses BraceOrient as DrawLayoutBraces does, at height 5 + ShelvingHeight + 1, one unit
        /// above the guides drawn by RenderGuides.
        /// </summary>
        private void RenderBraces(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(CeilingSupport.BraceOrient.X, CeilingSupport.BraceOrient.Y, 5 + this.ShelvingHeight.Value + 1);
            drawer.Rotate(CeilingSupport.BraceOrient.Angle, 0, 0, 1);
            foreach (CeilingSupport.Brace brace in CeilingSupport.Braces)
            {
                RenderBracesBrace(drawer, brace);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Draws the brace bar and its threaded rods in black; Save and Restore keep the material
        /// change local.
        /// </summary>
        private void RenderBracesBrace(IDrawer3D drawer, CeilingSupport.Brace brace)
        {
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            RenderBrace(drawer, brace);
            foreach(float pos in brace.Threads)
            {
                RenderThread(drawer, brace, pos);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Draws a rod at its thread position, shifted by brace.Length − depth as in
        /// DrawLayoutBrace_Threads, 0.2 square and GetRodLength tall.
        /// </summary>
        private void RenderThread(IDrawer3D drawer, CeilingSupport.Brace brace, float pos)
        {
            drawer.DrawCube(brace.Length - this.GetSystemDepth() + brace.X + pos, brace.Y, 0, 0.2f, 0.2f, this.GetRodLength());
        }

        /// <summary>
        /// Draws a unit-square bar from (X, Y) along the brace's own X for its full length.
        /// </summary>
        private static void RenderBrace(IDrawer3D drawer, CeilingSupport.Brace brace)
        {
            drawer.DrawCube(brace.X, brace.Y, 0, brace.Length, 1, 1);
        }           

        /// <summary>
        /// Guides sit at 5 + ShelvingHeight, the top of a mesh raised 5 for its wheels.
        /// </summary>
        private void RenderGuides(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, 0, 5 + ShelvingHeight.Value);
            foreach(CeilingSupport.Guide guide in CeilingSupport.Guides)
            {
                (this).Render_GuidesGuide(drawer, guide);
            }
            drawer.Restore();
        }

        private void Render_GuidesGuide(IDrawer3D drawer, CeilingSupport.Guide guide)
        {
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            drawer.DrawCube(guide.X, guide.Y, 0, guide.Length, 1, 1);
            drawer.Restore();
        }

        /// <summary>
        /// Draws one mesh in its local frame: a grid of ArtPanels raised 5 for the wheels, a light
        /// gray base bar, and the wheels after a 90 degree turn about X. Panel size comes from
        /// GetPanelWidth and GetPanelHeight, so a mesh 100 wide and 96 high becomes 3 panels of
        /// about 33.3 by one row of 96.
        /// </summary>
        private void RenderMesh(IDrawer3D drawer, float width, float height)
        {
            ModulArtWheel wheel = new ModulArtWheel();
            
            
            float panelWidth = GetPanelWidth(width);
            float panelHeight = GetPanelHeight(height);
            drawer.Save();
            drawer.Translate(0, 0, 5);
            for(float x = 0; x < width; x += panelWidth)
            { 
                for(float y = 0; y < height; y += panelHeight)
                {
                    drawer.Save();
                    drawer.Translate(x, 0, y);
                    ArtPanel.Render(drawer, panelWidth, panelHeight, 2, 2);
                    drawer.Restore();
                }
            }
            drawer.SetMaterial(MoDrawMaterials.LightGray);
            drawer.DrawCube(0, -1 , -1, width, 2, 1);
            drawer.Rotate(90, 1,0 ,0);
            foreach(float wheelPosition in GetWheelPositions(width))
            {
                drawer.Save();
                drawer.Translate(wheelPosition, 0, 0);
                wheel.Render(drawer);
                drawer.Restore();
            }
            drawer.Restore();
        }


        /// <summary>
        /// For each rail offset, the left mesh starts at x 0 with its handle placed at x
        /// ShelvingWidthLeft and height 39. The right mesh is placed flush with the system's right
        /// edge, with its handle at x 0, height 49 and 180 as the last DrawAt argument.
        /// </summary>
        private void RenderMeshes(IDrawer3D drawer)
        {
            foreach(float offset in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                drawer.Save();
                drawer.Translate(0, offset, 0);
                RenderMesh(drawer, ShelvingWidthLeft.Value, ShelvingHeight.Value);
                drawer.DrawAt(ShelvingWidthLeft.Value, 0, 39, 0, 0, 0, RenderHandle);
                drawer.Restore();
                if (DualShelving)
                {
                    drawer.Save();
                    drawer.Translate(GetSystemWidth() - ShelvingWidthRight.Value, offset, 0);
                    RenderMesh(drawer, ShelvingWidthRight.Value, ShelvingHeight.Value);
                    drawer.DrawAt(0, 0, 49, 0, 0, 180, RenderHandle);
                    drawer.Restore();
                }
            }
        }

        /// <summary>
        /// Shared by both sides; RenderMeshes positions and turns it through DrawAt.
        /// </summary>
        private static void RenderHandle(IDrawer3D drawer)
        {
            ModulArtHandle.Instance.Render(drawer, 0, 0.425f, -4.75f, 90, 0, 0);
        }

        /// <summary>
        /// One Rail instance is configured once and redrawn at each offset, because only the
        /// translation changes between rails.
        /// </summary>
        private void RenderRails(IDrawer3D drawer)
        {
            Rail rail = new Rail
            {
                FloorHeight = 0.5f,
                Length = GetSystemWidth(),
                IsFront = true,
                HasAntiTip = false,
                HasSmartTrack = false
            };
            foreach(float offset in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                drawer.Save();
                drawer.Translate(0, offset, 0);
                rail.Render(drawer);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Builds one Rail per offset with its Position set; only the first one, at offset 0, is
        /// marked IsFront. CalculateRails passes this list to the grout calculation.
        /// </summary>
        public GenericCollection<Rail> GetRails()
        {
            GenericCollection<Rail> result = new GenericCollection<Rail>();
            bool isFront = true;
            foreach (float offset in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                Rail rail = new Rail
                {
                    Position = offset,
                    FloorHeight = 0.5f,
                    Length = GetSystemWidth(),
                    IsFront = isFront,
                    HasAntiTip = false,
                    HasSmartTrack = false
                };
                isFront = false;
                result.Add(rail);
            }
            return result;
        }

        /// <summary>
        /// Lays out the side view, then the front view to its right, then a ceiling-height
        /// dimension at the far right. Floor and ceiling lines span the whole drawing, at −3.78125
        /// and at that plus CeilingHeight.
        /// </summary>
        public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
            drawer.Save();
            // Total drawing width; the defaults give 5 × 12 + 48 + 48 + 30 + (48 + 10) = 244.
            float offset = RailsCount.Value * RailDistance.Value + ShelvingWidthLeft.Value + AisleWidth.Value + 30 + (DualShelving.Value ? ShelvingWidthRight.Value + 10 : 0);
            drawer.DrawLine(-10, -3.78125f, offset, -3.78125f);
            drawer.DrawLine(-10, -3.78125f + CeilingHeight.Value, offset, -3.78125f + CeilingHeight.Value);            
            DrawSide(drawer);
            // Shifts past the side view: the depth RailsCount × RailDistance plus a gap of 20.
            drawer.Translate(RailsCount.Value * RailDistance.Value + 20, 0);
            DrawElevationFront(drawer);
            // Translations accumulate, so this moves further right from the front view by its left
            // width, the aisle and, with dual shelving, the right width plus 4, and down 3.78125
            // to floor level.
            drawer.Translate(ShelvingWidthLeft.Value + AisleWidth.Value + (DualShelving.Value ? 4 + ShelvingWidthRight.Value : 0) + 10, -3.78125f);
            Dimension2D dimension = new Dimension2D
            {
                eDimension = Dimension2D.EnumDimension.Vertical
            };
            dimension.PtA.Create(0, 0);
            dimension.PtB.Create(0, CeilingHeight.Value);
            dimension.SetDefaultTextPosition(5, 0);
            dimension.Draw(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// DimFullLength and the named dimensions are shared objects, so each one is fully
        /// reconfigured before it is drawn; DrawLayoutDimensionDepth sets the same DimFullLength to
        /// vertical. The panels are drawn after Restore, so they do not get the (−1, 1.21875)
        /// shift.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(-1, 1.21875f);
            GetAnnotations().DimFullLength.eDimension = Dimension2D.EnumDimension.Horizontal;
            GetAnnotations().DimFullLength.PtA.Create(0, ShelvingHeight.Value);
            GetAnnotations().DimFullLength.PtB.Create(GetSystemDepth(), ShelvingHeight.Value);
            GetAnnotations().DimFullLength.SetDefaultTextPosition(0, 20);
            GetAnnotations().DimFullLength.Draw(drawer);
            // Spans one rail spacing, 0 to GetMeshOffset, with its text 10 above the shelving top.
            Dimension2D Dim = GetNamedDimension("ShelvingHeightDim");
            Dim.eDimension = Dimension2D.EnumDimension.Horizontal;
            Dim.PtA.Create(0, ShelvingHeight.Value);
            Dim.PtB.Create(GetMeshOffset(), ShelvingHeight.Value);
            Dim.SetDefaultTextPosition(0, 10);
            Dim.Draw(drawer);
            DrawVerticalDimension(drawer);
            drawer.Restore();
            DrawSidePanels(drawer);
        }

        /// <summary>
        /// Draws two vertical dimensions from the floor: the full height ShelvingHeight +
        /// WHEEL_HEIGHT with its text 30 to the left, and the wheel height alone with its text 10
        /// to the left. Each is drawn before the next is set up, which keeps both correct if
        /// GetNamedDimension returns one object for the shared name.
        /// </summary>
        private void DrawVerticalDimension(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(0, -5);
            Dimension2D dim = GetNamedDimension("SystemHeightDim");
            dim.eDimension = Dimension2D.EnumDimension.Vertical;
            dim.PtA.Create(0, 0);
            dim.PtB.Create(0, ShelvingHeight.Value + WHEEL_HEIGHT);
            dim.SetDefaultTextPosition(-30, 0);
            dim.Draw(drawer);
            Dimension2D dim2 = GetNamedDimension("SystemHeightDim");
            dim2.eDimension = Dimension2D.EnumDimension.Vertical;
            dim2.PtA.Create(0, 0);
            dim2.PtB.Create(0, WHEEL_HEIGHT);
            dim2.SetDefaultTextPosition(-10, 0);
            dim2.Draw(drawer);
            drawer.Restore();
            drawer.Save();
            drawer.Translate(0, 0.21875f);


            
            ArtPanel.DrawDimensionsVert(drawer, ShelvingWidthLeft.Value, ShelvingHeight.Value);
            drawer.Restore();
        }

        /// <summary>
        /// Front view: left panels, wheels, guides and braces, then the left handle. The right
        /// side, when present, starts the aisle width plus 4 further on and is mirrored with
        /// Scale(−1, 1) before its handle is drawn.
        /// </summary>
        private void DrawElevationFront(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(0, 0.21875f);
            this.DrawElevationFront_Panels(drawer, ShelvingWidthLeft.Value);
            DrawElevationFront_Wheels(drawer, ShelvingWidthLeft.Value);
            DrawElevationFront_Guide(drawer);
            DrawElevationFront_Braces(drawer);
            drawer.Translate(ShelvingWidthLeft.Value, 0);
            DrawElevationFront_Handle(drawer, ShelvingWidthLeft.Value, 35);
            // The early return still calls Restore, so the Save above stays balanced.
            if (!DualShelving.Value)
            {
                drawer.Restore();
                return;
            }
            drawer.Translate(AisleWidth.Value + 4, 0);
            DrawElevationFront_Panels(drawer, ShelvingWidthRight.Value);
            DrawElevationFront_Wheels(drawer, ShelvingWidthRight.Value);
            drawer.Scale(-1, 1);
            DrawElevationFront_Handle(drawer, ShelvingWidthRight.Value, 45);
            drawer.Restore();
        }

        /// <summary>
        /// Bounds start at −10 and cover both shelving widths, the depth, the aisle and a margin of
        /// 50, with a height of ShelvingHeight + 10; the defaults give a width of 242.
        /// </summary>
        public override RectangleF GetElevationSize(ElevationContext context)
        {
            return new RectangleF(-10, 0, ShelvingWidthLeft.Value + ShelvingWidthRight.Value + GetSystemDepth() + AisleWidth.Value + 50, ShelvingHeight.Value + 10);
        }

        /// <summary>
        /// Mirrors horizontally before drawing the stored handle graphic at the given height. The
        /// right side has already mirrored once, so its two flips cancel.
        /// </summary>
        private void DrawElevationFront_Handle(IGraphics2D drawer, float width, float height)
        {
            string handle = MoDrawResources.handle;
            drawer.Save();
            drawer.Scale(-1, 1);
            DrawingContent.Draw(drawer, handle, 0, height);
            drawer.Restore();
        }

        /// <summary>
        /// Draws a FRAME_HEIGHT base strip across the width, then columns of panels; the inner Save
        /// and Restore return each column to the bottom before the next step of one panel width.
        /// Example: width 48 and height 96 give a single 48 × 96 panel.
        /// </summary>
        private void DrawElevationFront_Panels(IGraphics2D drawer, float width)
        {
            int countX = GetPanelCountX(width);
            int countY = GetPanelCountY(ShelvingHeight.Value);
            float panelWidth = width / countX;
            float panelHeight = ShelvingHeight.Value / countY;
            drawer.Save();
            drawer.DrawRectangle(0, 0, width, FRAME_HEIGHT, Color.Black, Color.White);
            drawer.Translate(0, FRAME_HEIGHT);
            drawer.Save();
            for (int i = 0; i < countX; ++i)
            {
                drawer.Save();
                for (int k = 0; k < countY; ++k)
                {
                    ArtPanel.DrawElevation(drawer, panelWidth, panelHeight, FRAME_WIDTH, FRAME_HEIGHT);
                    ArtPanel.DrawFrames(drawer, panelWidth, panelHeight, FRAME_WIDTH, FRAME_HEIGHT);
                    drawer.Translate(0, panelHeight);
                }
                drawer.Restore();
                drawer.Translate(panelWidth, 0);
            }
            drawer.Restore();
            ArtPanel.DrawDimensionsHorz(drawer, width, ShelvingHeight.Value);
            ArtPanel.DrawDimensionsVert(drawer, width, ShelvingHeight.Value);
            drawer.Restore();
        }

        private void DrawElevationFront_Wheels(IGraphics2D drawer, float width)
        {
            String wheel = MoDrawResources.wheel;
            // Draws the stored wheel graphic at each position GetWheelPositions returns, on the
            // baseline.
            foreach (float wheelPostion in GetWheelPositions(width))
            {
                DrawingContent.Draw(drawer, wheel, wheelPostion, 0);
            }
        }

        /// <summary>
        /// Guides are drawn 2 above the panel top, as bars 2 high starting 2 left of each guide's
        /// X.
        /// </summary>
        private void DrawElevationFront_Guide(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(0, 2 + ShelvingHeight.Value);
            foreach(CeilingSupport.Guide guide in CeilingSupport.Guides)
            {
                DrawFrontGuidesGuide(drawer, guide);
            }
            drawer.Restore();
        }

        /// <summary>
        /// For each thread of each brace, draws a 1 × 3 block at the brace's Y (its place across
        /// the width) and a line from the block up to CeilingHeight − ShelvingHeight − WHEEL_HEIGHT
        /// − 3. The frame is raised to 4 + ShelvingHeight and moved 2.5 to the left.
        /// </summary>
        private void DrawElevationFront_Braces(IGraphics2D drawer)
        {
            drawer.Save();
            float radius = 3;
            drawer.Translate(-2.5f, 4 + ShelvingHeight.Value);
            foreach (CeilingSupport.Brace brace in CeilingSupport.Braces)
            {
                foreach (float position in brace.Threads)
                {
                    drawer.DrawRectangle(brace.Y, 0, 1, radius);
                    drawer.DrawLine(brace.Y + 0.5f, radius, brace.Y + 0.5f, CeilingHeight.Value - ShelvingHeight.Value - WHEEL_HEIGHT - radius);
                }
            }
            drawer.Restore();
        }

        private void DrawFrontGuidesGuide(IGraphics2D drawer, CeilingSupport.Guide guide)
        {
            drawer.Save();
            drawer.DrawRectangle(guide.X - 2, 0, guide.Length, 2);
            drawer.Restore();
        }

        /// <summary>
        /// The side view shows only the left meshes, one per rail offset along the horizontal axis,
        /// lifted by FRAME_HEIGHT.
        /// </summary>
        private void DrawSidePanels(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(0, FRAME_HEIGHT);
            foreach(float offset in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                drawer.Save();
                drawer.Translate(offset, 0);
                DrawSide_Mesh(drawer, ShelvingWidthLeft.Value, ShelvingHeight.Value);
                drawer.Restore();
            }
            drawer.Restore();
        }

        /// <summary>
        /// Side profile of a mesh: one panel strip per panel row at −FRAME_HEIGHT − 1, a small base
        /// block, and the wheels after a 90 degree turn.
        /// </summary>
        private void DrawSide_Mesh(IGraphics2D drawer, float width, float height)
        {
            ModulArtWheel wheel = new ModulArtWheel();
            float panelWidth = GetPanelWidth(width);
            float panelHeight = GetPanelHeight(height);
            drawer.Save();
            for (float fw = 0; fw < width; fw += panelWidth)
            {
                for (float fh = 0; fh < height; fh += panelHeight)
                {
                    drawer.Save();
                    drawer.Translate(-FRAME_HEIGHT - 1, fh);
                    ArtPanel.DrawSide(drawer, FRAME_HEIGHT, panelHeight);
                    drawer.Restore();
                }
            }
            drawer.DrawRectangle(-1, -1, 2, 1);
            drawer.Rotate(90);
            foreach(float wheelPosition in GetWheelPositions(width))
            {
                drawer.Save();
                drawer.Translate(0, 0);
                wheel.DrawSide(drawer, 0, 0);
                drawer.Restore();
            }
            drawer.Restore();
        }

        /// <summary>
        /// Sets carriages per mesh by width: one below 120, two from 120 up to below 192, otherwise
        /// three. A width of 150 gives 2, and a negative width falls through to 3.
        /// </summary>
        private int GetCarriageCount(float width)
        {
            if(width >= 0 && width < 120)
            {
                return 1;
            } else if(width >= 120 && width < 192)
            {
                return 2;
            }
            return 3;
        }

        /// <summary>
        /// One panel across per started 48: a width of 100 gives 3.
        /// </summary>
        private int GetPanelCountX(float width)
        {
            return (int)MathService.Ceiling(width / 48);
        }

        /// <summary>
        /// One panel up per started 120: a height of 96 gives 1, and 130 gives 2.
        /// </summary>
        private int GetPanelCountY(float height)
        {
            return (int)MathService.Ceiling(height / 120);
        }

        /// <summary>
        /// Splits the height evenly: 130 gives two panels of 65.
        /// </summary>
        private float GetPanelHeight(float height)
        {
            return height / GetPanelCountY(height);
        }

        /// <summary>
        /// Splits the width evenly: 100 gives three panels of about 33.3.
        /// </summary>
        private float GetPanelWidth(float width)
        {
            return width / GetPanelCountX(width);
        }

        /// <summary>
        /// Places wheels 12 in from each end, plus one in the centre from a width of 192 up. A
        /// width of 48 gives 12 and 36; 200 gives 12, 100 and 188, in left-to-right order.
        /// </summary>
        private List<float> GetWheelPositions(float width)
        {
            List<float> positions = new List<float> { 12 };
            if (width >= 192)
            {
                positions.Add(width / 2);
            }

            positions.Add(width - 12);

            return positions;
        }

        /// <summary>
        /// Registers the dimensions drawn in plan as sub-objects for the Rails and Plywood views;
        /// Layout registers none, and right-side dimensions appear only with dual shelving.
        /// Clearing first keeps entries from an earlier view out.
        /// </summary>
        public override void BuildSubObjects()
        {
            SubObjects.Clear();
            switch (RoomView.Current)
            {
                case RoomView.View.Layout:
                    break;
                case RoomView.View.Rails:
                case RoomView.View.Plywood:
                    {
                        SubObjects.Add(GetAnnotations().DimFullWidth);
                        SubObjects.Add(GetAnnotations().DimFullLength);
                        SubObjects.Add(GetNamedDimension("MeshLeftDim"));
                        SubObjects.Add(GetNamedDimension("FullLeftWidth"));
                        SubObjects.Add(GetNamedDimension("MeshOffsetDim"));
                        SubObjects.Add(GetNamedDimension("PanelWidthDim"));
                        SubObjects.Add(GetNamedDimension("MiddleSpaceDim"));
                        if (DualShelving)
                        {
                            SubObjects.Add(GetNamedDimension("MeshRightDim"));
                            SubObjects.Add(GetNamedDimension("FullRightWidth"));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Calls Build first so the plan reflects the current property values, then draws the view
        /// for RoomView.Current; any other view draws nothing.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            Build();
            switch (RoomView.Current)
            {
                case RoomView.View.Layout:
                    {
                        DrawLayout(drawer);
                        break;
                    }
                case RoomView.View.Rails:
                    {
                        DrawLayoutGuides(drawer);
                        break;
                    }
                case RoomView.View.Plywood:
                    {
                        DrawLayoutBraces(drawer);
                        break;
                    }
            }
        }

        /// <summary>
        /// Full layout: floor, rail lines and meshes, then all dimensions, and the system name at X
        /// + 5, Y + 5.
        /// </summary>
        private void DrawLayout(IGraphics2D G)
        {
            CreatePulloutFloor().DrawLayout(G);
            DrawLayoutRails(G);
            DrawLayoutMeshes(G);
            DrawLayoutDimensionLeft(G);
            DrawLayoutDimensionRight(G);
            DrawLayoutDimensionMiddle(G);
            DrawLayoutDimensionMeshOffset(G);
            DrawLayoutDimensionWidth(G);
            DrawLayoutDimensionDepth(G);
            DrawName(G, X + 5, Y + 5);
        }

        /// <summary>
        /// Draws the depth dimension along the left edge. DimFullLength is shared with DrawSide,
        /// which sets it horizontal, so every field is set again here.
        /// </summary>
        private void DrawLayoutDimensionDepth(IGraphics2D G)
        {
            GetAnnotations().DimFullLength.eDimension = Dimension2D.EnumDimension.Vertical;
            GetAnnotations().DimFullLength.PtA.Create(0, 0);
            GetAnnotations().DimFullLength.PtB.Create(0, GetSystemDepth());
            GetAnnotations().DimFullLength.SetDefaultTextPosition(-10, 0);
            GetAnnotations().DimFullLength.Draw(G);
        }

        /// <summary>
        /// The mesh dimension runs from 2 to ShelvingWidthLeft + 2, skipping the 2-wide end block
        /// that DrawPlan_Mesh draws at x, while FullLeftWidth covers the whole GetLeftWidth
        /// footprint. Text offsets of 10 and 20 keep the two labels apart.
        /// </summary>
        private void DrawLayoutDimensionLeft(IGraphics2D G)
        {
            Dimension2D meshLeftDim = GetNamedDimension("MeshLeftDim");
            meshLeftDim.eDimension = Dimension2D.EnumDimension.Horizontal;
            meshLeftDim.PtA.Create(2, GetSystemDepth());
            meshLeftDim.PtB.Create(ShelvingWidthLeft.Value + 2, GetSystemDepth());
            meshLeftDim.SetDefaultTextPosition(0, 10);
            meshLeftDim.Draw(G);
            Dimension2D fullLeftWidthDim = GetNamedDimension("FullLeftWidth");
            fullLeftWidthDim.eDimension = Dimension2D.EnumDimension.Horizontal;
            fullLeftWidthDim.PtA.Create(0, GetSystemDepth());
            fullLeftWidthDim.PtB.Create(GetLeftWidth(), GetSystemDepth());
            fullLeftWidthDim.SetDefaultTextPosition(0, 20);
            fullLeftWidthDim.Draw(G);
        }

        /// <summary>
        /// Draws vertical dimensions on the right edge: one rail spacing from 0, and the 2-thick
        /// mesh at 2 × offset, from 2 × offset − 1 to 2 × offset + 1, matching the y − 1 to y + 1
        /// band that DrawPlan_Mesh fills.
        /// </summary>
        private void DrawLayoutDimensionMeshOffset(IGraphics2D G)
        {
            Dimension2D meshOffsetDim = GetNamedDimension("MeshOffsetDim");
            meshOffsetDim.eDimension = Dimension2D.EnumDimension.Vertical;
            meshOffsetDim.PtA.Create(GetSystemWidth(), 0);
            meshOffsetDim.PtB.Create(GetSystemWidth(), GetMeshOffset());
            meshOffsetDim.SetDefaultTextPosition(10, 0);
            meshOffsetDim.Draw(G);
            Dimension2D panelWidthDim = GetNamedDimension("PanelWidthDim");
            panelWidthDim.eDimension = Dimension2D.EnumDimension.Vertical;
            panelWidthDim.PtA.Create(GetSystemWidth(), GetMeshOffset() * 2 - 1);
            panelWidthDim.PtB.Create(GetSystemWidth(), GetMeshOffset() * 2 + 2 - 1);
            panelWidthDim.SetDefaultTextPosition(10, 0);
            panelWidthDim.Draw(G);
        }

        /// <summary>
        /// Aisle dimension between the end of the left footprint and the start of the right side,
        /// set 20 out like the full-width labels.
        /// </summary>
        private void DrawLayoutDimensionMiddle(IGraphics2D G)
        {
            Dimension2D middleSpaceDim = GetNamedDimension("MiddleSpaceDim");
            middleSpaceDim.eDimension = Dimension2D.EnumDimension.Horizontal;
            middleSpaceDim.PtA.Create(GetLeftWidth(), GetSystemDepth());
            middleSpaceDim.PtB.Create(GetLeftWidth() + AisleWidth.Value, GetSystemDepth());
            middleSpaceDim.SetDefaultTextPosition(0, 20);
            middleSpaceDim.Draw(G);
        }

        /// <summary>
        /// Mirrors DrawLayoutDimensionLeft, measured from the right edge; skipped without dual
        /// shelving.
        /// </summary>
        private void DrawLayoutDimensionRight(IGraphics2D G)
        {
            if (!DualShelving)
            {
                return;
            }
            Dimension2D meshRightDim = GetNamedDimension("MeshRightDim");
            meshRightDim.eDimension = Dimension2D.EnumDimension.Horizontal;
            meshRightDim.PtA.Create(GetSystemWidth() - ShelvingWidthRight.Value - 2, GetSystemDepth());
            meshRightDim.PtB.Create(GetSystemWidth() - 2, GetSystemDepth());
            meshRightDim.SetDefaultTextPosition(0, 10);
            meshRightDim.Draw(G);
            Dimension2D fullRightWidthDim = GetNamedDimension("FullRightWidth");
            fullRightWidthDim.eDimension = Dimension2D.EnumDimension.Horizontal;
            fullRightWidthDim.PtA.Create(GetSystemWidth() - GetRightWidth(), GetSystemDepth());
            fullRightWidthDim.PtB.Create(GetSystemWidth(), GetSystemDepth());
            fullRightWidthDim.SetDefaultTextPosition(0, 20);
            fullRightWidthDim.Draw(G);
        }

        /// <summary>
        /// Overall width along the front edge, with its text 10 below.
        /// </summary>
        private void DrawLayoutDimensionWidth(IGraphics2D G)
        {
            GetAnnotations().DimFullWidth.eDimension = Dimension2D.EnumDimension.Horizontal;
            GetAnnotations().DimFullWidth.PtA.Create(0, 0);
            GetAnnotations().DimFullWidth.PtB.Create(GetSystemWidth(), 0);
            GetAnnotations().DimFullWidth.SetDefaultTextPosition(0, -10);
            GetAnnotations().DimFullWidth.Draw(G);
        }

        /// <summary>
        /// Right meshes start at GetLeftWidth + AisleWidth, where the right footprint begins.
        /// </summary>
        private void DrawLayoutMeshes(IGraphics2D G)
        {
            foreach (float y in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                DrawPlan_Mesh(G, 0, y, ShelvingWidthLeft.Value);
                if (this.DualShelving)
                {
                    DrawPlan_Mesh(G, GetLeftWidth() + AisleWidth.Value, y, this.ShelvingWidthRight.Value);
                }
            }
        }

        private void DrawLayoutRails(IGraphics2D G)
        {
            foreach (float y in GenericService.GetFloatsCount(0, GetMeshOffset(), RailsCount.Value))
            {
                DrawPlan_Rail(G, 0, y);
            }
        }

        /// <summary>
        /// Draws a mesh in plan: 2 × 1 black end blocks at x and at x + width + 2, and a white body
        /// 2 thick between them, so the footprint is width + 4 wide.
        /// </summary>
        private void DrawPlan_Mesh(IGraphics2D G, float x, float y, float width)
        {
            G.DrawRectangle(x, y - 0.5f, 2, 1, Color.Black, Color.Black);
            G.DrawRectangle(x + width + 2, y - 0.5f, 2, 1, Color.Black, Color.Black);
            G.DrawRectangle(x + 2, y - 1, width, 2, Color.Black, Color.White);
        }

        /// <summary>
        /// Draws one rail as a line across the full system width at depth y.
        /// </summary>
        private void DrawPlan_Rail(IGraphics2D G, float x, float y)
        {
            G.DrawLine(x, y, x + GetSystemWidth(), y);
        }

        private Annotations GetAnnotations()
        {
            return GetAnnotationManager().Annotations();
        }

        /// <summary>
        /// Spacing between rail lines. Since depth is RailDistance × (RailsCount − 1), this equals
        /// RailDistance; the defaults give 48 / 4 = 12.
        /// </summary>
        private float GetMeshOffset()
        {
            return GetSystemDepth() / (float)(RailsCount.Value - 1);
        }

        private void DrawLayoutBrace(IGraphics2D G, CeilingSupport.Brace brace)
        {
            DrawLayoutBrace_Brace(G, brace);
            DrawLayoutBrace_Threads(G, brace);
            DrawLayoutBrace_WallAngle(G, brace);
        }

        /// <summary>
        /// Draws the sections end to end from brace.X, then a joint at each internal boundary. The
        /// second loop returns when the running total reaches brace.Length, so no joint is drawn at
        /// the far end.
        /// </summary>
        private void DrawLayoutBrace_Brace(IGraphics2D G, CeilingSupport.Brace brace)
        {
            float _offset = 0f;
            foreach (float length in brace.Lengths)
            {
                G.DrawRectangle(brace.X + _offset, brace.Y - 0.5f, length, 1, Color.Black, Color.FromArgb(200, Color.DarkOrange));
                _offset += length;
            }
            _offset = 0f;
            foreach (float length in brace.Lengths)
            {
                _offset += length;
                if (_offset == brace.Length)
                {
                    return;
                }
                DrawLayoutBraceJoint(G, brace.X + _offset, brace.Y);
            }
        }

        /// <summary>
        /// Threads are offset by brace.Length − depth so they count from the brace end; with braces
        /// as long as the depth, the shift is 0.
        /// </summary>
        private void DrawLayoutBrace_Threads(IGraphics2D G, CeilingSupport.Brace brace)
        {
            float shift = brace.Length - GetSystemDepth();
            foreach (float threadPosition in brace.Threads)
            {
                G.DrawCircle(brace.X + shift + threadPosition, brace.Y, 1f, Color.Black, Color.Black);
            }
        }

        /// <summary>
        /// Draws a 3 × 3 block marking the wall angle at the brace start.
        /// </summary>
        private void DrawLayoutBrace_WallAngle(IGraphics2D G, CeilingSupport.Brace brace)
        {
            G.DrawRectangle(brace.X, brace.Y - 1.5f, 3, 3, Color.Black, Color.Black);
        }

        /// <summary>
        /// Draws a small triangle around (x, y) in a translated frame, so its points stay relative
        /// to the joint.
        /// </summary>
        private void DrawLayoutBraceJoint(IGraphics2D G, float x, float y)
        {
            GenericCollection<PointF> points = new GenericCollection<PointF>();
            points.Add(new PointF(-2f, -1f));
            points.Add(new PointF(2f, -1f));
            points.Add(new PointF(0f, 2f));
            G.Save();
            G.Translate(x, y);
            G.DrawPolygon(points, Color.Black, Color.Black);
            G.Restore();
        }

        /// <summary>
        /// Applies the same BraceOrient transform as RenderBraces, so the plan and 3D braces line
        /// up.
        /// </summary>
        private void DrawLayoutBraces(IGraphics2D G)
        {
            G.Save();
            G.Translate(CeilingSupport.BraceOrient.X, CeilingSupport.BraceOrient.Y);
            G.Rotate(CeilingSupport.BraceOrient.Angle);
            foreach (CeilingSupport.Brace brace in CeilingSupport.Braces)
            {
                DrawLayoutBrace(G, brace);
            }
            G.Restore();
        }

        /// <summary>
        /// Draws the sections end to end in list order from guide.X, 0.4 thick. Circles mark the
        /// Count − 1 internal joints, each of which gets two plates in CalculateGuideJonctionPlate.
        /// </summary>
        private void DrawLayoutGuide(IGraphics2D G, CeilingSupport.Guide guide)
        {
            float _offset = 0f;
            float length;
            for (int i = 0; i < guide.Lengths.Count; i++)
            {
                length = guide.Lengths[i];
                G.DrawRectangle(guide.X + _offset, guide.Y - 0.2f, length, 0.4f, Color.Black, Color.FromArgb(100, Color.DarkGreen));
                _offset += length;
            }
            _offset = 0f;
            for (int j = 0; j < guide.Lengths.Count - 1; j++)
            {
                length = guide.Lengths[j];
                G.DrawCircle(guide.X + _offset + length, guide.Y, 1f, Color.Black, Color.FromArgb(200, Color.DarkBlue));
                _offset += length;
            }
        }

        private void DrawLayoutGuides(IGraphics2D G)
        {
            foreach (CeilingSupport.Guide guide in CeilingSupport.Guides)
            {
                DrawLayoutGuide(G, guide);
            }
        }

        /// <summary>
        /// Sets the elevation helper, then the floor and ramp options, each created with false as
        /// its first argument and its code.
        /// </summary>
        public PulloutSystem()
            : base()
        {
            ElevationUtility = new DefaultElevationUtility(this);
            FloorOption = new Tortatia.Products.Shared.FloorOption(false, "ADJFL", false);
            FrontRamp = new Tortatia.Products.Shared.RampOption(false, "RAMP");
            RearRamp = new Tortatia.Products.Shared.RampOption(false, "RAMP");
        }

        /// <summary>
        /// Returns an empty name when there is no parent System; otherwise returns the parent's
        /// global name, which Calculate uses to label the BOM.
        /// </summary>
        protected string GetGlobalName()
        {
            if (System == null)
            {
                return "";
            }
            return ((ISystemRef)System).GetGlobalName();
        }

        /// <summary>
        /// Rail setup does nothing, and the rail length, rear point and comment below return fixed
        /// zero or empty values.
        /// </summary>
        public void InitializeRails()
        {
        }

        /// <summary>
        /// Reuses the plan drawing, which also runs Build.
        /// </summary>
        public void DrawRail(IGraphics2D drawer)
        {
            DrawPlan(drawer);
        }

        public float GetRailLength()
        {
            return 0f;
        }

        public PointF GetRailsRearPoint()
        {
            return new PointF(0, 0);
        }

        public string GetRailComment()
        {
            return "";
        }

        /// <summary>
        /// Depth spanned by the rails: 5 rails 12 apart give 12 × 4 = 48.
        /// </summary>
        public float GetSystemDepth()
        {
            return RailDistance.Value * (RailsCount.Value - 1);
        }

        /// <summary>
        /// Left footprint plus aisle, plus the right footprint with dual shelving; the defaults
        /// give 52 + 48 + 52 = 152, or 100 without the right side.
        /// </summary>
        public float GetSystemWidth()
        {
            if (DualShelving)
            {
                return GetLeftWidth() + AisleWidth.Value + GetRightWidth();
            }
            return GetLeftWidth() + AisleWidth.Value;
        }

        /// <summary>
        /// Adds 4 for the two 2-wide end blocks around a mesh in plan.
        /// </summary>
        public float GetLeftWidth()
        {
            return ShelvingWidthLeft.Value + 4;
        }

        public float GetRightWidth()
        {
            return ShelvingWidthRight.Value + 4;
        }


        /// <summary>
        /// The zone is the system rectangle at the origin; doConfigure does not change it.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
            SetZone(new RectangleF(0, 0, GetSystemWidth(), GetSystemDepth()));
        }

        /// <summary>
        /// Requires the ceiling to clear the shelving, the wheels and MINIMUM_TOP_HEIGHT. The
        /// defaults need 96 + 5.21875 + 12 = 113.21875 and have 120; otherwise an error naming the
        /// system is added.
        /// </summary>
        public override void Validate()
        {
			if(CeilingHeight.Value >= ShelvingHeight.Value + WHEEL_HEIGHT + MINIMUM_TOP_HEIGHT)
				return;
			MessageManager.Instance.AddError(Foundation.Globalization.GetText("[System " + GetName() + "] The ceiling is too low for the system."));
        }

        /// <summary>
        /// Creates a new floor on each call from this system, so each floor reflects the values
        /// current at that moment.
        /// </summary>
        private PulloutFloor CreatePulloutFloor()
        {
            return new PulloutFloor(this);
        }

        /// <summary>
        /// Loads the values into a view model. Only when the window reports acceptance are the
        /// values saved back, Build rerun and OK returned; otherwise Cancel is returned.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowProperties()
        {
            PulloutViewModel viewModel = new PulloutViewModel();
            viewModel.Load(this);
            if (Foundation.Windows.UIService.OpenWindow(viewModel))
            {
                viewModel.Save(this);
                Build();
                return global::System.Windows.Forms.DialogResult.OK;
            }
            return global::System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
