using Foundation;
using Tortatia.MoDraw;
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Top types for canopies.
    /// </summary>
    public class CanopyTop
    {
        public enum TypeEnum
        {
            Undefined,
            None,
            Steel,
            Wood,
            BracketOnly,
            // The tops of the product lines that name their own (a full or split top, an expanded
            // metal or plastic one).
            Full,
            Split,
            Expanded,
            Plastic,
            NoTop = None
        }

        /// <summary>
        /// This upgrades the older boolean top option only while the type is still Undefined: true
        /// becomes Steel and false becomes None. Any type that has already been set is left as it
        /// is.
        /// </summary>
        public static void Initialize(CustomOption<TypeEnum> canopyTopType, CustomOption<bool> top)
        {
            if(canopyTopType.Value == TypeEnum.Undefined)
            {
                canopyTopType.Custom     = top.Custom;
                canopyTopType.Value      = top.Value ? TypeEnum.Steel : TypeEnum.None;
            }
        }
    }
}
