/*
 * A BOM that records added products in memory as Line entries instead of pricing them. Repeated
 * additions are merged, so each combination of system, product, install and color appears once,
 * with a summed count.
 */
using MoDraw;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoMoney {
	public class TestQuote : BOM {
		public List<Line> Lines { get; }

		public class Line {
			public string SystemName { get; set; }
			public int Count { get; set; }
			public string Product { get; set; }
			public string Description { get; set; }
			public string Install { get; set; }
			public string Color { get; set; }
			public double UnitPrice { get; set; }
			public double UnitWeight { get; set; }
		}

		public TestQuote() {
			Lines = new List<Line>();
		}

		public override void AddDirectProduct(int count, string product, string description, string productline, float price, float weight, string color) => AddLine(new Line {
				SystemName = CurrentSystemName,
				Count = count,
				Product = product,
				Install = "",
				Color = DefaultColor
			});

		public override void AddProduct(int count, string product, string install = "", string color = "",Material.MaterialEnum typeMaterial = Material.MaterialEnum.Normal) => AddLine(new Line {
				SystemName = CurrentSystemName,
				Count = count,
				Product = product,
				Install = install,
				Color = color
			});

		private void AddLine(Line line) {
			// A line merges only when all four keys match. For example, adding 2 and then 3 of the
			// same product, system, install and color leaves one line with Count 5, while a
			// different color starts a new line.
			var existing = Lines.FirstOrDefault(x => x.SystemName == line.SystemName && x.Product == line.Product && x.Install == line.Install && x.Color == line.Color);
			if(existing == null) {
				Lines.Add(line);
			} else {
				existing.Count += line.Count;
			}
		}
	}
}
