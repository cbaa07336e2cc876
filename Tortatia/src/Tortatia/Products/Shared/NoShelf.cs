/*
 * Placeholder shelf keyed NOSHELF. It draws nothing, offers no book, wire book or reference shelf
 * option, and accepts any depth, height and tier count. Its name and description are both
 * "Default" and its thickness is 5.
 */
using System.Collections.Generic;

using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
	public class NoShelf : AbstractShelf
	{
		public const string Name = "NOSHELF";

		public NoShelf()
		{
			PrivateName = "Default";
			PrivateDescription = "Default";
			PrivateThickness = 5;
		}

		public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
		{
		}

		public override IEnumerable<float> GetAvailableDepths()
		{
			// Delegates to the base overload with both arguments set to zero.
			return GetAvailableDepths(0, 0);
		}

		public override bool HasBookSupportOption()
		{
			return false;
		}

		public override bool HasReferenceShelfOption()
		{
			return false;
		}

		public override bool HasWireBookSupportOption()
		{
			return false;
		}

		public override void Validate()
		{
		}

		public override bool ValidateDepth(float depth)
		{
			return true;
		}

		public override bool ValidateHeight()
		{
			return true;
		}

		public override bool ValidateTiers()
		{
			return true;
		}

		protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
		{
		}
	}
}
