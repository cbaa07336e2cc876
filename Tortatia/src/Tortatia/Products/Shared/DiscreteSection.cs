/*
 * A standalone single-face section with a fixed depth, attached to a new Carriage parent.
 */
namespace Tortatia.Products.Shared
{
	public class DiscreteSection:Section
	{
		public float Depth;
		protected BaseSystem MySystem;

		public DiscreteSection(float width, float depth, float height, AbstractShelving shelving) {
			SetParent(new Carriage());
			Height = width;
			Depth = depth;
			// The height becomes a custom shelving height rather than an inherited one.
			this.ShelvingHeight.SetCustomValue(height);
		}

		public override float GetShelfDepth()
		{
			return Depth;
		}

		public override bool IsDoubleFace()
		{
			return false;
		}

		public override BaseSystem GetSystem()
		{
			return MySystem;
		}
	}
}
