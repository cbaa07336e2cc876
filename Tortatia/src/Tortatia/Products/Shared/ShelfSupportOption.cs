/*
 * Describes one way a shelf can be supported: support kind, full depth, gauge and slot size, plus
 * a display name and an image. Named factory methods build the known variants. Equality compares
 * only the support fields, so options with different names can be equal. Copy overwrites the
 * fields in place, so whoever holds an instance keeps that same instance.
 */
using System;
using Utils.Core;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfSupportOption
    {
        private CoreSystem System;
        public string Name;
        public ShelfSupport.SupportType SupportType;
        public bool FullDepth;
        public bool HasGauge;
        /// <summary>
        /// Only meaningful when HasGauge is true; Equals ignores it otherwise.
        /// </summary>
        public int Gauge;
        public float SlotSize;
        private string ImageLink;

        public ShelfSupportOption()
        { }

        public ShelfSupportOption(string name, ShelfSupport.SupportType supportType, bool fullDepth, bool hasGauge, int gauge, float slotSize, string imageLink)
        {
            Name = name;
            SupportType = supportType;
            FullDepth = fullDepth;
            HasGauge = hasGauge;
            Gauge = gauge;
            SlotSize = slotSize;
            ImageLink = imageLink;
        }

        /// <summary>
        /// Copies every public field and the image link into this instance, while a null source
        /// leaves it unchanged. ShelfSupportOptionProperty uses this to push a chosen option into
        /// the option object it holds.
        /// </summary>
        public void Copy(ShelfSupportOption src)
        {
            if (src == null)
                return;
            Name = src.Name;
            SupportType = src.SupportType;
            FullDepth = src.FullDepth;
            HasGauge = src.HasGauge;
            Gauge = src.Gauge;
            SlotSize = src.SlotSize;
            ImageLink = src.ImageLink;
        }

        public string GetImageLink()
        {
            return ImageLink;
        }

        public void SetSystem(CoreSystem system)
        {
            System = system;
        }

        #region Comparable Methods
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(Object anObject)
        {
            ShelfSupportOption item = anObject as ShelfSupportOption;
            return item != null && Equals(item);
        }

        /// <summary>
        /// Name and ImageLink are ignored, and Gauge counts only when both options have gauges. For
        /// example, GalrotorDefault and GrowRakDefault are both HOOKED, not full depth, gaugeless
        /// and slot 1, so they compare equal despite their different names. BackToBackSupported(18)
        /// and BackToBackSupported() differ only by gauge, 18 against 22, so they are unequal.
        /// </summary>
        public bool Equals(ShelfSupportOption item)
        {
            if (item == null)
                return false;
            if (SupportType != item.SupportType)
                return false;
            if (FullDepth != item.FullDepth)
                return false;
            if (HasGauge != item.HasGauge)
                return false;
            // float.Equals treats two NaN slot sizes as equal, unlike ==.
            if (!SlotSize.Equals(item.SlotSize))
                return false;
            if (HasGauge == true)
            {
                if (Gauge != item.Gauge)
                    return false;
            }
            return true;
        }
        #endregion

        public static ShelfSupportOption NoSupport()
        {
            // Has no image link and a slot size of 1, like the hooked options.
            return new ShelfSupportOption("None", ShelfSupport.SupportType.NONE, false, false, 0, 1, null);
        }

        /// <summary>
        /// Uses gauge 22, the value that the gauge chooser in ShelfSupportOptionProperty labels 20
        /// Gauge.
        /// </summary>
        public static ShelfSupportOption BackToBackSupported()
        {
            return new ShelfSupportOption("Back-to-Back Supported", ShelfSupport.SupportType.SUPPORTED, false, true, 22, 1.5f, "Tortatia/Resources/ShelfSupport/B2BSupported.png");
        }

        public static ShelfSupportOption BackToBackSupported(int gauge)
        {
            return new ShelfSupportOption(String.Format("Back-to-Back Supported ({0} gauge)", gauge), ShelfSupport.SupportType.SUPPORTED, false, true, gauge, 1.5f, "Tortatia/Resources/ShelfSupport/B2BSupported.png");
        }

        public static ShelfSupportOption BackToBackHooked()
        {
            return new ShelfSupportOption("Back-to-Back Hooked", ShelfSupport.SupportType.HOOKED, false, false, 0, 1, "Tortatia/Resources/ShelfSupport/B2BHooked.png");
        }

        public static ShelfSupportOption FullDepthSupported(int gauge)
        {
            return new ShelfSupportOption(String.Format("Full Depth Supported ({0} gauge)", gauge), ShelfSupport.SupportType.SUPPORTED, true, true, gauge, 1.5f, "Tortatia/Resources/ShelfSupport/FullDepthSupported.png");
        }

        public static ShelfSupportOption FullDepthSupported18()
        {
            return new ShelfSupportOption("Full Depth Supported (18 gauge)", ShelfSupport.SupportType.SUPPORTED, true, true, 18, 1.5f, "Tortatia/Resources/ShelfSupport/FullDepthSupported.png");
        }

        public static ShelfSupportOption FullDepthSupported20()
        {
            // Stores gauge 22 because the gauge chooser labels 22 as 20 Gauge, which matches this
            // option's name.
            return new ShelfSupportOption("Full Depth Supported (20 gauge)", ShelfSupport.SupportType.SUPPORTED, true, true, 22, 1.5f, "Tortatia/Resources/ShelfSupport/FullDepthSupported.png");
        }

        public static ShelfSupportOption FullDepthHooked()
        {
            return new ShelfSupportOption("Full Depth Hooked", ShelfSupport.SupportType.HOOKED, true, false, 0, 1, "Tortatia/Resources/ShelfSupport/FullDepthHooked.png");
        }

        public static ShelfSupportOption CabinetStyleHooked()
        {
            return new ShelfSupportOption("Cabinet Style", ShelfSupport.SupportType.HOOKED, false, false, 0, 1.5f, "Tortatia/Resources/ShelfSupport/CabinetStyle.png");
        }

        public static ShelfSupportOption GalrotorDefault()
        {
            return new ShelfSupportOption("Galrotor", ShelfSupport.SupportType.HOOKED, false, false, 0, 1, "Tortatia/Resources/ShelfSupport/Galrotor.png");
        }

        public static ShelfSupportOption GreenRakDefault()
        {
            return new ShelfSupportOption("GROWRAK", ShelfSupport.SupportType.HOOKED, false, false, 0, 1, "Tortatia/Resources/ShelfSupport/GrowRak.png");
        }

        public static ShelfSupportOption Agriculture4DDefault()
        {
            // Uses the same image as the grow-rack options but a slot size of 2, so it compares
            // unequal to them.
            return new ShelfSupportOption("AGRICULTURE4D", ShelfSupport.SupportType.HOOKED, false, false, 0, 2, "Tortatia/Resources/ShelfSupport/GrowRak.png");
        }

        public static ShelfSupportOption GrowRakDefault()
        {
            return new ShelfSupportOption("GROWRAK", ShelfSupport.SupportType.HOOKED, false, false, 0, 1, "Tortatia/Resources/ShelfSupport/GrowRak.png");
        }
        /// <summary>
        /// Shares every support field with GrowRakDefault, so the two compare equal even though
        /// their names differ.
        /// </summary>
        public static ShelfSupportOption GrowRak2Default()
        {
            return new ShelfSupportOption("Channel Beams 3\"", ShelfSupport.SupportType.HOOKED, false, false, 0, 1, "Tortatia/Resources/ShelfSupport/GrowRak.png");
        }

        /// <summary>
        /// Supported but without a gauge, so Gauge is never compared; slot size 1.5 and no image.
        /// </summary>
        public static ShelfSupportOption CloneDefault()
        {
            return new ShelfSupportOption("CLONE", ShelfSupport.SupportType.SUPPORTED, false, false, 0, 1.5f, null);
        }
    }
}
