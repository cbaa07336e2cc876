/*
 * Describes x-ray dividers as side and middle counts plus a height, defaulting to 2, 3 and 15.
 */
using Utils.Data;
namespace Tortatia.Products.Shared
{
    public class XRayDividerOption
    {
        /// <summary>
        /// With the defaults this is 2 + 3 = 5.
        /// </summary>
        public int Count() => SideCount + MiddleCount;

        public int SideCount = 2;

        public int MiddleCount = 3;

        public float Height = 15f;

        public override bool Equals(object obj)
        {
            return Equals(obj as XRayDividerOption);
        }
        /// <summary>
        /// Equal only when all three fields match, with Height compared exactly.
        /// </summary>
        public bool Equals(XRayDividerOption anObject)
        {
            if (anObject == null)
            {
                return false;
            }
            return anObject.SideCount == SideCount && anObject.MiddleCount == MiddleCount && anObject.Height == Height;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Each of these passes the matching field's name as a string, so the strings must match
        /// the field names above.
        /// </summary>
        public Property<int> CreateSideCountProperty()
        {
            return this.CreateProperty<int>("SideCount");
        }
        public Property<int> CreateMiddleCountProperty()
        {
            return this.CreateProperty<int>("MiddleCount");
        }
        public Property<float> CreateHeightProperty()
        {
            return this.CreateProperty<float>("Height");
        }
    }
}
