/*
 * Adds a reference shelf to the bill of materials with a product code from the section height and
 * shelf depth, coloured by the section's system.
 */
using System.Drawing.Design;

using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class GalrotorReferenceShelf : ReferenceShelf
    {
        public GalrotorReferenceShelf(Section section, Shelf shelf) : base(section, shelf){
        }
        public override void Calculate(BOM BOM){
            BOM.AddProduct(1, GetProduct(), "RAYON", Section.GetSystem().GetShelvingColor(), Material.MaterialEnum.Normal);
        }
        public override string GetProduct() {
            // If Fix yields numbers, 00 pads each to two digits, so 7 becomes 07.
            return string.Format("L{0:00}{1:00}SRA", GenericService.Fix(Section.Height), GenericService.Fix(Shelf.Depth));
        }
    }
}
