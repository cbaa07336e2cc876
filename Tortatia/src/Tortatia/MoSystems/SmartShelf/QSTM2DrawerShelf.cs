/*
 * Defines the QSTM2 2-inch multipurpose drawer on the GenericTM3DrawerShelf base, exposing its
 * short name through a Name constant rather than Id. The constructor supplies the name, product
 * code template, thickness, image and shared QSTM code name. The overrides replace the depth list
 * with one extra depth and limit mounting to back-to-back hooked.
 */
using System;
using System.Collections.Generic;
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTM2DrawerShelf : GenericTM3DrawerShelf
    {
        public const string Name = "QSTM2";

        public QSTM2DrawerShelf()
        {
            PrivateName = "QSTM2 2\" HIGH DRAWER";
            PrivateShortName = Name;
            PrivateProductCode = "QS.TM020.{0:8TH}.{1:8TH}.{1:8TH}";
            PrivateDescription = "MULTIPURPOSE DRAWER";
            // The 1.75 thickness plus the 0.25 extra zone thickness add up to 2, the height in the
            // drawer's name.
            PrivateThickness = 1.75f;
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QS.TM4.png";            
            CodeName = "QSTM"; // the legacy format didn't suffix the drawer height
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            var depths = new List<float>();
            // Depths come from GenericService.GetFloats(12, 60, 1) plus the extra 39.375.
            depths.AddRange(GenericService.GetFloats(12, 60, 1));
            depths.Add(39.375f);
            // Sorting moves 39.375 into ascending order among the other depths instead of leaving
            // it at the end of the list.
            depths.Sort();
            return depths;
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> optionCollection = new GenericCollection<ShelfSupportOption>();
            optionCollection.Add(ShelfSupportOption.BackToBackHooked());
            return optionCollection;
        }
    }
}
