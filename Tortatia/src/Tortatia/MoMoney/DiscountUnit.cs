/*
 * One volume bracket's percentage discount; a VolumeMaximum of 0 means no upper bound.
 */
using System;

namespace Tortatia.MoMoney
{
    public class DiscountUnit
    {
        public float Discount;
        public DateTime? Expiration;
        public string ProductLine;
        public string Territory;
        public float VolumeMaximum;
        public float VolumeMinimum;
    }
}
