/*
 * Groups the wood panel's existence flag, finish and color.
 */
using Utils.AddIns;
using Utils.Core;
namespace Tortatia.Products.Shared
{
    public class WoodPanelOption : BaseObject
    {
        public CustomOption<bool> Exists = new CustomOption<bool>();
        public CustomOption<string> Finish = new CustomOption<string>();
        public CustomOption<string> Color = new CustomOption<string>();

        /// <summary>
        /// Copies each value into this instance's own option objects instead of taking the source's
        /// objects.
        /// </summary>
        public void Copy(WoodPanelOption source)
        {
            Exists.Copy(source.Exists);
            Finish.Copy(source.Finish);
            Color.Copy(source.Color);
        }
    }
}
