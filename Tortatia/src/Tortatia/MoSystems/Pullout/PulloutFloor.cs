/*
 * Works out the floor panels and end ramps of a pullout system, both for the bill of materials and
 * for the 2D layout and 3D view. Floor and ramp settings are read live from PulloutSystem through
 * the Floor, FrontRamp and RearRamp properties. The rail collection, by contrast, is taken once in
 * the constructor. A floor panel fills each gap between consecutive rails, so n rails give n-1
 * panels and fewer than two rails give none. Ramps are looked up by name in
 * RampViewModel.GetRamps. They sit at the outer edges of the first and last rails, tilted by the
 * floor height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.Telletra;
using Utils.Core;

namespace Tortatia.MoSystems.Pullout
{
    public class PulloutFloor
    {
        public PulloutSystem PulloutSystem { get; }
        /// <summary>
        /// Set once in the constructor; the properties below re-read PulloutSystem on every access.
        /// </summary>
        private GenericCollection<Rail> Rails { get; }
        private FloorOption Floor => PulloutSystem.FloorOption;
        private RampOption FrontRamp => PulloutSystem.FrontRamp;
        private RampOption RearRamp => PulloutSystem.RearRamp;
        private float SystemWidth => PulloutSystem.GetSystemWidth();

        public PulloutFloor(PulloutSystem pulloutSystem)
        {
            PulloutSystem = pulloutSystem;
            Rails = pulloutSystem.GetRails();
        }

        public void Calculate(BOM quote)
        {
            // Ramp items are added to the quote before floor panel items.
            CalculateRamps(quote);
            CalculateFloor(quote);
        }

        public void DrawLayout(IGraphics2D drawer)
        {
            DrawLayoutRamps(drawer);
            DrawLayoutFloor(drawer);
        }
        
        private void DrawRailRamp(IGraphics2D drawer, float x, float y)
        {
            Ramp ramp = GetFrontRamp();
            var rail = Rails.First;
            // Both ramps get the rounded-up system width. Setting Width only touches the fresh
            // Ramp object that GetRamp built for this call.
            var length = GetRailLength();
            if (ramp != null && rail != null)
            {
                ramp.Width = length;
                // The front ramp is drawn half a unit before the first rail's Position and the
                // rear ramp half a unit after the last rail's; the final argument is true for the
                // front and false for the rear.
                ramp.DrawPlan(drawer, x, y + rail.Position - 0.5f, true);
            }
            ramp = GetRearRamp();
            rail = Rails.Last;
            if (ramp == null) return;
            if (rail == null) return;
            ramp.Width = length;
            ramp.DrawPlan(drawer, x, y + rail.Position + 0.5f, false);
        }

        private void DrawLayoutFloor(IGraphics2D drawer)
        {
            if (!HasFloor()) return;

            drawer.Save();
            drawer.Translate(0, 0);
            // Rail i is paired with rail i+1. Each rectangle spans the full system width and the
            // distance between the two Position values, and fewer than two rails draw nothing.
            for (var i = 0; i <= Rails.Count - 2; i++)
            {
                var firstPosition = Rails[i].Position;
                var lastPosition = Rails[i + 1].Position;
                drawer.DrawRectangle(0, firstPosition, SystemWidth, lastPosition - firstPosition);
            }

            drawer.Restore();
        }

        private void DrawRailFloorRow(IGraphics2D drawer, TelletraFloor telletraFloor)
        {
            float systemWidth = GetRailLength();
            IEnumerable<TelletraFloor> floors = GetTelletraFloors(telletraFloor, systemWidth);
            foreach (TelletraFloor floor in floors)
            {
                DrawRailFloorPlyWood(drawer, floor);
            }
        }

        private static void DrawRailFloorPlyWood(IGraphics2D drawer, TelletraFloor floor)
        {
            string text = Globalization.GetDocumentText("PLYWOOD \r\n") + Measure.Format(floor.Width, 8) + " X " + Measure.Format(floor.Height, 8);
            drawer.DrawRectangle(floor.X, floor.Y, floor.Width, floor.Height);
            drawer.DrawText(floor.X + floor.Width / 2, floor.Y + floor.Height / 2, Legend.Instance.AddItem(text, true), true, TextAlign.Center, TextAlign.Center);
        }

        private static IEnumerable<TelletraFloor> GetTelletraFloors(TelletraFloor floor, float railLength)
        {
            float px = 0;
            foreach (float length in GetTelletraFloorSubLengths(railLength))
            {
                floor.X = px;
                floor.Width = length;
                yield return floor.Clone();
                px += floor.Width;
            }
        }

        private static IEnumerable<float> GetTelletraFloorSubLengths(float length)
        {
            float gap = 0;
            int count = (int) Math.Floor(length / 47.375f);
            float remaining = length - count * 47.375f;
            if (remaining > 0 && remaining < 12f)
            {
                count--;
                remaining += 47.375f;
                gap = 27f;
                remaining -= gap;
            }

            if (gap > 0) yield return gap;
            foreach (var i in Enumerable.Range(1, count)) yield return 47.375f;
            if (remaining > 0) yield return remaining;
        }

        private void DrawLayoutRamps(IGraphics2D drawer)
        {
            DrawRailRamp(drawer, 0, 0);
        }

        public void Render(IDrawer3D drawer)
        {
            RenderFloor(drawer);
            RenderRamps(drawer);
        }

        private void RenderFloor(IDrawer3D drawer)
        {
            if (!HasFloor()) return;

            drawer.SetMaterial(MoDrawMaterials.FloorMaterial);
            IEnumerable<TelletraFloor> floors = GetFloors();
            foreach (TelletraFloor floor in floors)
            {
                // Each panel is a 0.375-thick slab with its top at z 0, running the full system
                // width in X and floor.Height in Y; the fixed floor.Width from GetFloorInfos is
                // not used here.
                drawer.DrawCube(0f, floor.Y, -0.375f, SystemWidth, floor.Height, 0.375f);
            }
        }

        private void RenderRamps(IDrawer3D drawer)
        {
            RenderFrontRamp(drawer);
            RenderRearRamp(drawer);
        }

        private void RenderFrontRamp(IDrawer3D drawer)
        {
            Ramp ramp = GetFrontRamp();
            if (ramp == null) return;
            Rail rail = Rails.First;
            if (rail == null) return;
            drawer.Save();
            // First moves to rail.GetPosA(true) of the first rail. Then it tilts about X by 180
            // plus the arcsine of floor height over ramp depth, so the plate drops by exactly the
            // floor height over its depth. With a floor and a ramp of depth 8, the sine is 2/8 =
            // 0.25.
            drawer.Translate(0, rail.GetPosA(true), 0);
            drawer.Rotate(180 + MathService.Asin(GetFloorHeight() / ramp.Depth), 1, 0, 0);
            drawer.SetMaterial(GetRampMaterial());
            drawer.DrawCube(0, 0, 0, SystemWidth, ramp.Depth, 0.2f);
            drawer.Restore();
        }

        public float GetFloorHeight()
        {
            // Returns 2 with a floor and 0.625 without; both ramp renderers use this as the rise
            // the ramp must cover.
            return HasFloor() ? 2f : 0.625f;
        }

        public Material3D GetRampMaterial()
        {
            return ColorChart.GetMaterial(GetRampColor());
        }

        private string GetRampColor()
        {
            return "";
        }

        public Ramp GetFrontRamp()
        {
            return GetRamp(FrontRamp);
        }

        public Ramp GetRearRamp()
        {
            return GetRamp(RearRamp);
        }

        protected Ramp GetRamp(SystemOption rampOption)
        {
            // The list is built anew on each call. The result is the first ramp whose Name equals
            // the option's Choice, or null when the option is off or no name matches, for example
            // RAMPADA24 when MoClientAccess.IsTortatia() is false.
            var ramps = RampViewModel.GetRamps().ToList();
            if (rampOption.Exists)
            {
                return ramps.FirstOrDefault(ramp => ramp.Name == rampOption.Choice);
            }
            return null;
        }

        private void RenderRearRamp(IDrawer3D drawer)
        {
            Ramp ramp = GetRearRamp();
            if (ramp == null) return;
            Rail rail = Rails.Last;
            if (rail == null) return;
            drawer.Save();
            // Starts at the far X end, then turns 180 about Z. The box, drawn from 0 to
            // SystemWidth in local X, therefore still covers 0..SystemWidth but extends in the
            // opposite Y direction from the front ramp. The slope tilt that follows is the same as
            // the front ramp's.
            drawer.Translate(SystemWidth, rail.GetPosB(false), 0);
            drawer.Rotate(180, 0, 0, 1);
            drawer.Rotate(180 + MathService.Asin(GetFloorHeight() / ramp.Depth), 1, 0, 0);
            drawer.SetMaterial(GetRampMaterial());
            drawer.DrawCube(0, 0, 0, SystemWidth, ramp.Depth, 0.2f);
            drawer.Restore();
        }

        private bool HasFloor()
        {
            return Floor.Exists;
        }

        private void CalculateFloor(BOM quote)
        {
            // No floor option means no panel items; the ramp items are unaffected.
            if (!HasFloor()) return;

            IEnumerable<TelletraFloor> floors = GetFloors();
            float railLength = GetRailLength();
            string woodFloorFormat = GetWoodFloorFormat();

            foreach (TelletraFloor floor in floors)
            {
                // For each panel, {0} takes the panel depth (floor.Height) and {1} the rounded-up
                // rail length. For example, a 16.5-deep panel on a system whose rail length is 96
                // gets 16.5 and 96.
                string itemName = BOM.Format(woodFloorFormat, floor.Height, railLength);
                quote.AddProduct(1, itemName, "ADJFL", "", Material.MaterialEnum.Normal);
            }
        }

        private IEnumerable<TelletraFloor> GetFloors()
        {
            var returnValue = new GenericCollection<TelletraFloor>();
                
            // This uses the same pairing of rail i with i+1 as DrawLayoutFloor, so the panel count
            // is Rails.Count - 1.
            for (int i = 0; i <= Rails.Count - 2; i++)
            {
                TelletraFloor floorInfos = GetFloorInfos(i, i + 1);
                returnValue.Add(floorInfos);
            }
                    
            return returnValue;
        }

        private TelletraFloor GetFloorInfos(int rail1, int rail2)
        {
            var floor = new TelletraFloor();
            var rail1Info = Rails[rail1];
            var rail2Info = Rails[rail2];
            floor.Width = 47.375f;
            // The panel runs from rail1's GetPosB to rail2's GetPosA. The flag passed to GetPosB
            // is true only for the first rail. Correct() runs after Y and Height are both set.
            floor.Height = rail2Info.GetPosA(false) - rail1Info.GetPosB(rail1 == 0);
            floor.Y = rail1Info.GetPosB(rail1 == 0);
            floor.Correct();
            return floor;
        }

        public float GetRailLength()
        {
            // Uses the MathService.Ceiling of the system width for both floor item names and the
            // plan-view ramp width.
            return MathService.Ceiling(SystemWidth);
        }

        private string GetGroovedCode()
        {
            return Floor.Grooved ? "G" : "";
        }

        private string GetWoodFloorCode()
        {
            // Appends G when grooved, for example ADJFLT becomes ADJFLTG, and that combined code
            // selects the template below.
            return Floor.Choice + GetGroovedCode();
        }

        private string GetWoodFloorFormat()
        {
            // Maps the combined code to an item-name template in which {1:#} takes the rail length
            // and {0:8TH} the panel depth. Most templates repeat their code as the prefix; ADJFLN
            // and ADJFLT use ADJFLNG and ADJFLTG1. Any unlisted code yields an empty template.
            switch (GetWoodFloorCode())
            {
                case "ADJFL":
                    return "ADJFL/{1:#}.{0:8TH}";
                case "ADJFLFR":
                    return "ADJFLFR/{1:#}.{0:8TH}";
                case "ADJFLFRG":
                    return "ADJFLFRG/{1:#}.{0:8TH}";
                case "ADJFLG":
                    return "ADJFLG/{1:#}.{0:8TH}";
                case "ADJFLM":
                    return "ADJFLM/{1:#}.{0:8TH}";
                case "ADJFLMG":
                    return "ADJFLMG/{1:#}.{0:8TH}";
                case "ADJFLMT":
                    return "ADJFLMT/{1:#}.{0:8TH}";
                case "ADJFLMTG":
                    return "ADJFLMTG/{1:#}.{0:8TH}";
                case "ADJFLN":
                    return "ADJFLNG/{1:#}.{0:8TH}";
                case "ADJFLT":
                    return "ADJFLTG1/{1:#}.{0:8TH}";
                case "ADJFLTARG":
                    return "ADJFLTARG/{1:#}.{0:8TH}";
                case "ADJFLTFR":
                    return "ADJFLTFR/{1:#}.{0:8TH}";
                case "ADJFLTFRG":
                    return "ADJFLTFRG/{1:#}.{0:8TH}";
                case "ADJFLTG":
                    return "ADJFLTG/{1:#}.{0:8TH}";
                case "ADJFLTN":
                    return "ADJFLTN/{1:#}.{0:8TH}";
                case "ADJFLTNG":
                    return "ADJFLTNG/{1:#}.{0:8TH}";
                case "ADJFLTP":
                    return "ADJFLTP/{1:#}.{0:8TH}";
                default:
                    return "";
            }
        }

        private void CalculateRamps(BOM quote)
        {
            CalculateRamp(quote, FrontRamp);
            CalculateRamp(quote, RearRamp);
        }

        private void CalculateRamp(BOM quote, RampOption rampOption)
        {
            var width = SystemWidth;
            var ada = rampOption.Choice.Contains("ADA");
            // A disabled ramp adds nothing to the quote.
            if (!rampOption.Exists) return;

            var rampCode = GetRampCode(rampOption);
            var rampFormat = RampCalculator.GetRampFormat(rampCode);
            // Ramp items use the raw system width; floor item names use the rounded-up rail
            // length.
            var itemName = BOM.Format(rampFormat, width);

            var description = "";
            quote.AddProduct(1, itemName, "RAMP", description, Material.MaterialEnum.Normal);

            // Tape is sized by width and by whether the choice contains ADA, which holds for
            // RAMPADA, RAMPADAI and RAMPADA24.
            if (rampOption.AntiSlipTape)
                AntiSlipTapeCalculator.Calculate(quote, width, ada);
            // Paint is added only for choices that RampOption.IsPaintable accepts, the same test
            // RampViewModel uses to show the paint option.
            if (rampOption.AntiSlipPaint && RampOption.IsPaintable(rampOption.Choice))
                AntiSlipPaintCalculator.Calculate(quote, GetRampCode(rampOption), width);
        }

        private static string GetRampCode(SystemOption rampOption)
        {
            // A blank or whitespace-only choice falls back to the code RAMP.
            return rampOption.Choice.Trim() == "" ? "RAMP" : rampOption.Choice;
        }
    }
}
