using System.Windows.Forms;

using Utils.Core;

using Tortatia.MoMoney.Dto;

using MoMoney.Update.Product;

using React.Update.Dto;
using React.Update.Dto.Commands;

namespace Tortatia.MoMoney.Products
{
    public partial class AbstractMaterial : MaterialBase
    {
        /// <summary>
        /// Stores the four catalogue fields as given; the H, L and P flags are left for the caller
        /// to set.
        /// </summary>
        public AbstractMaterial(string Code, string Format, string DescriptionEN, string DescriptionFR) : base()
        {
            this.Code = Code;
            this.Format = Format;
            this.DescriptionEN = DescriptionEN;
            this.DescriptionFR = DescriptionFR;
        }
    }
}
