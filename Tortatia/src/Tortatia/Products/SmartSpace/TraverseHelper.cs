using Tortatia.MoMoney;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// Stand-in: the SmartSpace traverse part numbers are not in the sources, so Calculate adds
    /// nothing; the carriage's options are kept as the system hands them in.
    /// </summary>
    internal class TraverseHelper
    {
        public SmartSpaceSystem.MechanismEnum Mechanism { get; set; }
        public bool FloorLatchSafety { get; set; }
        public int RailsCount { get; set; }
        public bool DualAccess { get; set; }
        public bool FrontPanel { get; set; }
        public bool IsMobile { get; set; }
        public int SectionsCount { get; set; }
        public float Width { get; set; }

        public void Calculate(BOM quote)
        {
        }
    }
}
