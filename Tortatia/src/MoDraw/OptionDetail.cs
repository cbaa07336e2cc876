/*
 * Holds one option line for a product family and builds its display strings. Text says whether the
 * option is required, optional or included, and SubText shows the price or the price change; a
 * custom format can replace either one. Images are kept as PNG bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Foundation;
using Tortatia.MoDraw;
using static MoDraw.OptionDetail;

namespace MoDraw
{
	public class OptionDetail
	{
		public string Family { get; set; }

		public string Option { get; set; }

		public string Group { get; set; }

		public string Description { get; set; }

		public TypeEnum Type { get; set; }

		public string TextFormat { get; set; }
			
		public string SubTextFormat { get; set; }

		public string ExtraSubText { get; set; }

		public string Reference { get; set; }

		public byte[] Image { get; set; }
			
		public string System { get; set; }

		public bool ShowPrice { get; set; }

		public double PriceBefore { get; set; }

		public double PriceAfter { get; set; }

		public double UnitPrice { get; set; }

		public int LineCount { get; set; }

		public int LinesIncluded { get; set; }

        public List<string> Systems { get; set; }
			
		public double PriceDiff { get { return PriceAfter - PriceBefore; } }

		public string Text {
			get {

				string txt = "";
				switch (Type) 
				{
				case TypeEnum.Required:
					txt = "Required";
					break;
				case TypeEnum.Option:
					// An option whose price does not drop is Optional, and one that lowers the
					// price is Included; a TextFormat replaces either, with {0} as LinesIncluded
					// and {1} as LineCount.
					txt =  PriceDiff >= 0 ? "Optional" : "Included";
					break;
				}

				txt = TextFormat == null ? txt : TextFormat;
				return String.Format(txt, LinesIncluded, LineCount);
			}
		}

		public string SubText {
			get {

				string txt = "";
				double amount = 0;
				switch (Type) 
				{
				case TypeEnum.Required:
					txt = ShowPrice ? "[{0:C}]" : "";
						amount = PriceBefore;
					break;
				case TypeEnum.Option:
						// A zero difference takes the Subtract wording; e.g. PriceBefore 100 and
						// PriceAfter 75 give [Subtract $25.00] in a US culture. A SubTextFormat
						// may also use {1} for UnitPrice.
						txt = ShowPrice ? (PriceDiff > 0 ? "[Add {0:C}]" : "[Subtract {0:C}]") : "";
						amount = Math.Abs(PriceDiff);
					break;
				}

				txt = SubTextFormat == null ? txt : SubTextFormat;
                txt = txt + ExtraSubText;

				return String.Format(txt, amount, UnitPrice);
			}
		}

		public enum TypeEnum
		{
			Required,
			Option
		}

		public OptionDetail()
		{
			Type = TypeEnum.Option;
            Systems = new List<string>();
        }

		public OptionDetail(string family, string option, string group, string description, TypeEnum type, string textOpt, string reference, Image image)
		{
			Family = family;
			Option = option;
			Group = group;
			Description = description;
			Type = type;
			SubTextFormat = textOpt;
			Reference = reference;
			Image = GetBytes(image);
            Systems = new List<string>();
        }

        public static byte[] GetBytes(Image image)
        {
            // A null image yields an empty array rather than null.
            if (image == null) return new byte[] { };

            // The global prefix is needed because the System property of this class hides the
            // System namespace inside it.
            var stream = new global::System.IO.MemoryStream();
            image.Save(stream, global::System.Drawing.Imaging.ImageFormat.Png);
            stream.Flush();
            stream.Close();

            return stream.GetBuffer();
        }
    }
}
