/*
 * Builds a Document from a project by copying its header fields and systems, then snapshotting the
 * bill of materials twice: once as it stands and once after clearing and recalculating it, so the
 * two quotes can be compared. Each material becomes one quote line.
 */
using System;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;

namespace Tortatia.MoStats
{
	public static class Helper
	{
		public static Document CreateDocument(Project project, ProjectInfo projectInfo, int id)
		{
			Document document = new Document() {
				Id = id,
				User = projectInfo.Dealer,
				Committer = projectInfo.UserCommit,
				Name =  project.Name,
				LastModified = projectInfo.LastModified
			};
			foreach (SystemRef system in project.GetSystems())
			{
				document.Systems.Add(new DocumentSystem() {
					Name = system.GetName(),
					Product = system.SystemTortatia.GetCoreName()
				});
			}
			// The original snapshot has to be taken before the BOM is cleared. After this the
			// project keeps the rebuilt BOM, not the one it had on entry.
			CreateQuote(project, document.Original);
			project.BOM.Clear();
			project.BOM.Materials.Clear();
			project.CalculateQuote(project.BOM.TotalListPrice);
			project.BOM.Finish();
			CreateQuote(project, document.Rebuilt);
			return document;
		}

		private static void CreateQuote(Project project, DocumentQuote quote)
		{
			quote.IsModified = project.BOM.IsModified();
			quote.ListPrice = project.BOM.TotalListPrice;
			foreach (Material line in project.BOM.GetFlatMaterials())
			{
				quote.Lines.Add(CreateQuoteLine(line));
			}
		}

		private static DocumentQuoteLine CreateQuoteLine(Material line)
		{
			// Price is rounded to two decimals and weight to one, so 3.14159 becomes 3.14 and 2.46
			// becomes 2.5. A null color is stored as an empty string.
			return new DocumentQuoteLine() {
				SystemName = line.SystemName,
				Quantity = line.Count,
				Product = line.Product,
				Description = line.Description,
				Color = line.Color ?? "",
				UnitPrice = Math.Round(line.UnitPrice(), 2),
				UnitWeight = Math.Round(line.UnitWeight(), 1),
				Type = line.S(),
			};
		}
	}
}
