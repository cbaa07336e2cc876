namespace Utils.Windows {
	/// <summary>
	/// A container that lays its children out in one direction, left to right or top to bottom.
	/// </summary>
	public class FlowLayout : Container {
		public enum DirectionEnum {
			LeftRight,
			TopBottom,
			// The same two directions under the other names the option pages use.
			Horizontal = LeftRight,
			HORIZONTAL = LeftRight,
			Right = LeftRight,
			Vertical = TopBottom,
			VERTICAL = TopBottom,
			TopToBottom = TopBottom
		}

		public DirectionEnum Direction;

		public FlowLayout (DirectionEnum direction) {
			Direction = direction;
		}
	}
}
