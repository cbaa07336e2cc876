/*
 * Builds a material from its code, format and English and French descriptions, and stores each
 * argument unchanged in the matching property.
 */
using System.Windows.Forms;

using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    public partial class AbstractMaterial
    {
        public AbstractMaterial(string Code, string Format, string DescriptionEN, string DescriptionFR)
        {
            this.Code = Code;
            this.Format = Format;
            this.DescriptionEN = DescriptionEN;
            this.DescriptionFR = DescriptionFR;
        }
    }
}
