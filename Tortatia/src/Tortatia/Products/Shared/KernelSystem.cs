/*
 * A core system that adds no quantities, draws no plan and sets up no zone of its own. Its
 * sub-objects are the dimensions of its named annotations, and its size is its zone.
 */
using System.Drawing;

using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
	public class KernelSystem : CoreSystem
	{
		public override void BuildSubObjects()
		{
			// Clearing first keeps repeated rebuilds from stacking duplicate dimensions.
			SubObjects.Clear();

			foreach (var namedAnnotation in GetAnnotationManager().Annotations().NamedAnnotations)
			{
				SubObjects.Add(namedAnnotation.Dimension);
			}
		}

		public override void Calculate(Tortatia.MoMoney.BOM quote)
		{
		}

		public virtual SizeF GetSize()
		{
			return new SizeF(Zone.Width, Zone.Height);
		}

		public override void InitializeZone()
		{
		}

		protected override void InitializeZone(bool DoConfigure)
		{
			// The configure flag is ignored and both overloads do the same thing.
			InitializeZone();
		}

		protected override void DrawPlan(IGraphics2D drawer)
		{
		}
	}

}
