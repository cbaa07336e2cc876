/*
 * Plain data holder for a quote: its identity (dealer, project, quote name, status), technician
 * hours and price figures, order-entry and CSR notes, error and product summaries, and technician
 * post-validation details. Nullable members can hold no value at all rather than a default.
 */
using System;

namespace Tortatia.MoMoney
{
	public class MySqlQuote
	{
		public string QuoteId { get; set; }
		public string Dealer { get; set; }
		public string Project { get; set; }
		public string QuoteName { get; set; }
		public string Status { get; set; }
		public string Technician { get; set; }

		public double Hours { get; set; }

		public DateTime? LastDate { get; set; }
		public double ListPrice { get; set; }
		public double? Weight { get; set; }
		public bool? ModifiedBOM { get; set; }
		public bool SentToOrderEntry { get; set; }
		public string OrderEntryNote { get; set; }

		public string NoteCSR { get; set; }
		public string Reason { get; set; }
		public string ProductType { get; set; }
		public int ErrorsCount { get; set; }
		public string Errors { get; set; }
		public string Products { get; set; }
		public string ProductLines { get; set; }

		public bool? TechPostValidChecked { get; set; }
		public string TechPostValidBy { get; set; }
		/// <summary>
		/// The explicit null initializer matches the default for a nullable DateTime.
		/// </summary>
		public DateTime? TechPostValidDate { get; set; } = null;
	}
}
