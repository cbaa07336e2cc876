/*
 * Plain data model for one exported project snapshot: who owns and committed it, the systems it
 * contains, and two quote captures, Original and Rebuilt, which Helper.CreateDocument fills from
 * the project's bill of materials before and after a recalculation.
 */
using System;
using System.Collections.Generic;
using Tortatia.MoMoney;

namespace Tortatia.MoStats
{
	public class Document
	{
		public int Id { get; set; }

		public string User { get; set; }

		public string Name { get; set; }

		public string Committer { get; set; }

		public DateTime LastModified { get; set; }

		public List<DocumentSystem> Systems { get; set; }

		public DocumentQuote Original { get; set; }

		public DocumentQuote Rebuilt { get; set; }

		/// <summary>
		/// The collections and both quotes are created here, so a new Document never has null
		/// Systems, Original, Rebuilt or Lines, and callers can add to them directly.
		/// </summary>
		public Document()
		{
			Systems = new List<DocumentSystem>();
			Original = new DocumentQuote();
			Rebuilt = new DocumentQuote();
		}
	}

	public class DocumentQuote
	{
		public bool IsModified { get; set; }

		public double ListPrice { get; set; }

		public List<DocumentQuoteLine> Lines { get; set; }

		public DocumentQuote()
		{
			Lines = new List<DocumentQuoteLine>();
		}
	}

	public class DocumentQuoteLine
	{
		public string SystemName { get; set; }
		public int Quantity { get; set; }
		public string Product { get; set; }
		public string Description { get; set; }
		public string Color { get; set; }
		public double UnitPrice { get; set; }
		public double UnitWeight { get; set; }
		public string Type { get; set; }
	}

	public class DocumentSystem
	{
		public string Name { get; set; }
		public string Product { get; set; }
	}
}
