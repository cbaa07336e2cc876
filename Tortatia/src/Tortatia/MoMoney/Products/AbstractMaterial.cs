/*
 * Serializable plain data for a material: code, English and French descriptions, format, extra
 * text, and float values H, L and P, each with a matching Has flag.
 */
using Newtonsoft.Json;

namespace Tortatia.MoMoney.Products {
	[System.Serializable]
	public partial class AbstractMaterial {
		public string Code;
		public string DescriptionEN;
		public string DescriptionFR;
		public string Extra;
		public string Format;
		public float H;
		public bool HasExtra;
		public bool HasH;
		public bool HasL;
		public bool HasP;
		public float L;
		public float P;

		public AbstractMaterial() {

		}

	}
}
