/*
 * An optional ramp at one end of a rack. Its settings are observable Data fields, and the
 * constructor fills the choice list from the shared ramp catalog. Calculate adds the ramp and any
 * anti-slip items to a bill of materials. The same fields drive a settings panel and the plan,
 * side and 3D drawings, which do nothing while Exists is false. Depth and paintability come from
 * the catalog entry named by Choice, and the slope is a fixed 1.375 rise over that depth.
 */
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoSystems.ModulArt;
using Tortatia.Products.Shared;
using ProductsNET;
using Utils.Core;
using WindowsNET;

namespace Tortatia.MoSystems.ArtRack {

    public class ArtRackRamp {
        public Data<bool> AntiSlipPaint = new Data<bool>();
        public Data<bool> AntiSlipTape = new Data<bool>();
        public Data<string> Choice = new Data<string>();
        public Data<bool> Exists = new Data<bool>();
        public Data<bool> IsFront = new Data<bool>();
        public Data<float> Position = new Data<float>();
        public Data<float> Width = new Data<float>();

        public ArtRackRamp() {
            Exists.Assign(false);
            Choice.Assign("RAMP");
            AntiSlipTape.Assign(false);
            AntiSlipPaint.Assign(false);
            UpdateChoices();
        }

        public void Calculate(BOM BOM) {
            if (!Exists) return;
            BOM.AddProduct(1, ProductAPI.Format("{0}/{1:#}", Choice.Value, Width.Value));
            // Tape sizing is told whether this is an ADA ramp by the name containing ADA, which is
            // true for RAMPADA and RAMPADAI.
            if (AntiSlipTape.Value) AntiSlipTapeCalculator.Calculate(BOM, Width.Value, Choice.Value.Contains("ADA"));
            // Paint needs both the checkbox and a paintable choice, so switching to an ADA ramp
            // drops the paint even while the box stays checked.
            if (AntiSlipPaint.Value && IsPaintable()) AntiSlipPaintCalculator.Calculate(BOM, Choice.Value, Width.Value);
        }

        public Window CreateWindow() {
            Table T = new Table();
            T.SetColumnCount(1);
            ComboBox ramp = new DataComboBox<string>(Choice);
            CheckBox asTape = new DataCheckBox(AntiSlipTape, "3M™ Safety-Walk™ Anti-Slip Tape");
            CheckBox asPaint = new DataCheckBox(AntiSlipPaint, "Anti-Slip Black Paint");
            ramp.Visible = Exists;
            asTape.Visible = Exists;
            asPaint.Visible = IsPaintable();
            T.Add(ramp);
            T.Add(asTape);
            T.Add(asPaint);
            // Both handlers recompute the same visibility so the panel follows later changes.
            // Paint visibility depends on both Exists and Choice.
            Choice.Change += delegate {
                ramp.Visible = Exists;
                asTape.Visible = Exists;
                asPaint.Visible = IsPaintable();
            };
            Exists.Change += delegate {
                ramp.Visible = Exists;
                asTape.Visible = Exists;
                asPaint.Visible = IsPaintable();
            };
            return T;
        }

        public void DrawPlan(IGraphics2D G) {
            if (!Exists) return;
            // A front ramp lies before Position by its full depth, and a rear ramp starts at
            // Position and extends past it.
            if (IsFront) 
                G.DrawRectangle(0, Position - GetDepth(), Width, GetDepth(), Color.Black, Color.White);
            else
                G.DrawRectangle(0, Position, Width, GetDepth(), Color.Black, Color.White);
        }

        public void DrawSide(IGraphics2D G) {
            if (!Exists) return;
            G.Save();
            // A front ramp climbs from the ground up to Position. A rear ramp starts at full
            // height at Position and slopes back down.
            if (IsFront) {
                G.Translate(Position - GetDepth(), 0);
                G.Rotate(GetAngle());
                G.DrawRectangle(0, 0, GetDepth(), 0.2f);
            } else {
                G.Translate(Position, GetHeight());
                G.Rotate(-GetAngle());
                G.DrawRectangle(0, 0, GetDepth(), 0.2f);
            }
            G.Restore();
        }

        public float GetDepth() {
            return ArtRackRampChoices.Instance.GetChoice(Choice).Depth;
        }

        public bool IsPaintable() {
            if (!Exists) return false;
            return ArtRackRampChoices.Instance.GetChoice(Choice).Paintable;
        }

        public void Render(IDrawer3D G3D) {
            if (!Exists) return;
            G3D.Save();
            if (IsFront) {
                G3D.SetOrigin(0, Position - GetDepth(), 0, GetAngle(), 0, 0);
            } else {
                G3D.SetOrigin(0, Position, GetHeight(), -GetAngle(), 0, 0);
            }
            G3D.DrawCube(0, 0, 0, Width, GetDepth(), 0.2f);
            G3D.Restore();
        }

        float GetAngle() {
            // The slope angle comes from rise over ramp length, e.g. an 8-deep ramp gives
            // asin(1.375 / 8) = asin(0.171875).
            return MathService.Asin(GetHeight() / GetDepth());
        }

        float GetHeight() {
            return 1.375f;
        }

        void UpdateChoices() {
            Choice.ClearChoices();
            // The loop variable shadows the Choice field, which is why the field is reached
            // through this.Choice.
            foreach (ArtRackRampChoice Choice in ArtRackRampChoices.Instance.Choices.Values) {
                this.Choice.AddChoice(Choice.Name, Choice.Description);
            }
            Choice.UpdateChoices();
        }
    }

}
