/*
 * Fixed list of seismic zones 0 to 4, plus a -1 placeholder, offered as Choice items for selection
 * lists.
 */
using Foundation;
using Newtonsoft.Json;
using System.Linq;

namespace Tortatia.MoMoney {
	public class SeismicZone {
		/// <summary>
		/// The -1 entry comes first, so a list built from GetChoices shows the prompt before any
		/// real zone.
		/// </summary>
		public static SeismicZone[] All = new SeismicZone[] {
			new SeismicZone() { Code = -1, Description = "Select a value" },
			new SeismicZone() { Code =  0, Description = "0" },
			new SeismicZone() { Code =  1, Description = "1" },
			new SeismicZone() { Code =  2, Description = "2" },
			new SeismicZone() { Code =  3, Description = "3" },
			new SeismicZone() { Code =  4, Description = "4" },
		};

		public int Code;
		public string Description;

		public static Choice[] GetChoices() => All.Select(x => new Choice(x.Code, x.Description)).ToArray();
	}
}
