namespace Utils.Windows {
	/// <summary>
	/// A container that lays its children out in one direction, left to right or top to bottom.
	/// </summary>
	public class FlowLayout : Container {
		public enum DirectionEnum {
			LeftRight,
			TopBottom
		}

		public DirectionEnum Direction;

		public FlowLayout (DirectionEnum direction) {
			Direction = direction;
		}
	}
}
