/*
 * Groups the ceiling height, sprinkler flag and sprinkler height options, with defaults of 120,
 * false and 8. SetParent links each option to the matching option of a parent, which must not be
 * null.
 */
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class SprinklerInfo
    {
        public void SetParent(SprinklerInfo parent)
        {
            this.CeilingHeight.SetParent(parent.CeilingHeight);
            this.HasSprinkler.SetParent(parent.HasSprinkler);
            this.SprinklerHeight.SetParent(parent.SprinklerHeight);
        }

        public OptionProperty<float> CeilingHeight = new OptionProperty<float>(120);
        public OptionProperty<bool> HasSprinkler = new OptionProperty<bool>(false);
        public OptionProperty<float> SprinklerHeight = new OptionProperty<float>(8);
    }
}
