/*
 * Adapts GreenRakSystem to this product line by overriding how colors, columns, plates, handles
 * and dialogs are produced. Carriage and panel colors follow the system color. Quoting a carriage
 * column goes through CreateColumn, so the priced column always matches the one this class builds.
 * Both dialogs write back only after the user confirms.
 */
using Foundation;
using Foundation.Windows;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Windows.Forms;
using Tortatia.Products.BulkNRoll.Components;

namespace Tortatia.Products.BulkNRoll
{
    public class BulkNRollSystem : GreenRakSystem
    {
        protected override void ConfigureColor()
        {
            // Carriage and panel take the system's color option instead of keeping their own.
            ColorOption.Carriage = ColorOption.System;
            ColorOption.Panel = ColorOption.System;
        }

        protected override void CalculateCarriageColumn(BOM quote, Carriage carriage, FrontRearEnum frontRear)
        {
            // Building the column through CreateColumn keeps the quoted column identical to the
            // one used elsewhere. Calculate then adds that column's own lines to the quote.
            global::MoDraw.Product column = CreateColumn(carriage, frontRear);
            column.Calculate(quote);
        }

        protected override void CalculateCarriageHandle(BOM quote, Carriage carriage)
        {
            // The handle product code is looked up from the handle color alone. Exactly one handle
            // is added per carriage, with empty extra fields and Normal material.
            string code = Tortatia.Products.Shared.HandleSafeCrank.GetProductFromColor(carriage.HandleOption.Value.Color);
            quote.AddProduct(1, code, "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        protected override global::MoDraw.Product CreateColumn(Carriage carriage, FrontRearEnum frontRear)
        {
            // Width and color are read from the carriage at creation time, so a column built
            // before the carriage changes keeps the old values.
            return new Tortatia.Products.BulkNRoll.Components.Column()
            {
                FrontRear = frontRear,
                Width = carriage.GetCarriageWidth(),
                Color = carriage.GetShelvingColor()
            };
        }

        protected override global::MoDraw.Product CreatePlate(Carriage carriage)
        {
            return new Tortatia.Products.BulkNRoll.Components.Plate()
            {
                Width = carriage.GetCarriageWidth(),
                Color = carriage.GetShelvingColor()
            };
        }

        public override bool ShowCarriageProperties()
        {
            // With no selected carriages no dialog opens, and false reports that nothing changed.
            List<Carriage> carriages = new List<Carriage>(ManagerRows.GetSelectedCarriages());
            if (carriages.Count == 0)
            {
                return false;
            }

            CarriageView view = new CarriageView(carriages);

            if (!ConfirmationView.ShowWindow("Carriage Properties", view, 400, 300))
            {
                return false;
            }

            // Save runs only after confirmation, so cancelling leaves every selected carriage
            // untouched.
            view.Save();

            return true;
        }

        public override DialogResult ShowProperties()
        {
            // The view model is filled from this system, shown, and written back only when the
            // window reports success; otherwise Cancel is returned.
            BulkNRollViewModel vm = new BulkNRollViewModel();
            vm.Load(this);
            if (!UIService.OpenWindow(vm))
            {
                return DialogResult.Cancel;
            }

            vm.Save(this);


            return DialogResult.OK;
        }
    }
}
