/*
 * Prices the front and back panels of one mechanical Telletra carriage. For each panel that
 * exists, it fills a TelletraMechanicalPanel with the carriage and panel settings and lets that
 * panel add its parts to the BOM. It then asks the carriage's shelving for panel extras at the
 * panel's shelving height.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra {
    public class TelletraMechanicalPanelCalculator : TelletraPanelCalculator {
        public override void Calculate(BOM BOM) {
            Carriage carriage = Carriage();
            Calculate(BOM, carriage, carriage.FrontPanel);
            Calculate(BOM, carriage, carriage.BackPanel);
        }

        private void Calculate(BOM quote, Carriage carriage, FrontRearPanel panel) {
            // A missing panel on either side adds nothing to the BOM for that side.
            if(!panel.HasPanel()) return;
            CreateMechanicalPanel(carriage, panel).Calculate(quote);
            CalculateShelvingExtra(quote, panel);
        }

        /// <summary>
        /// The system and shelving extras are reached through the panel's own carriage, while the
        /// shelving id, floor fixing and lock come from the carriage argument.
        /// </summary>
        private static TelletraMechanicalPanel CreateMechanicalPanel(Carriage carriage, FrontRearPanel panel) {
            BaseSystem system = panel.GetCarriage().System;
            return new TelletraMechanicalPanel {
                NewCarriage = system.NewCarriage(), Shelving = carriage.ShelvingId,
                FixedOnFloor = carriage.IsFixedOnFloor, Mobile = panel.IsMobile(), DoubleFace = panel.IsDoubleFace(),
                Lock = GetLock(carriage), HasWood = panel.HasWoodPanel(), Width = panel.GetWidth(),
                Height = panel.Height, Depth = panel.Depth, Color = system.GetPanelColor()};
        }

        private static void CalculateShelvingExtra(BOM quote, FrontRearPanel panel) {
            panel.GetCarriage().Shelving().CalculatePanelExtra(quote, panel.GetShelvingHeight());
        }

        /// <summary>
        /// The lock is placed opposite the closed side: a closed Left side gives a Right lock and a
        /// closed Right side gives a Left one. No lock key, or any other side value, gives None.
        /// </summary>
        private static TelletraMechanicalPanel.LockType GetLock(Carriage carriage) {
            if (carriage.HasLockKey) {
                switch(carriage.SFClosedSide.Value) {
                case ClosingSide.Side.Left : return TelletraMechanicalPanel.LockType.Right;
                case ClosingSide.Side.Right: return TelletraMechanicalPanel.LockType.Left;
                }
            }
            return TelletraMechanicalPanel.LockType.None;
        }

        public new static TelletraMechanicalPanelCalculator Create(Carriage anObject) {
            return (TelletraMechanicalPanelCalculator) CarriageDecorator.CreateDecorator(new TelletraMechanicalPanelCalculator(), anObject);
        }
    }
}
