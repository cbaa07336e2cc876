namespace Utils.Windows {
	/// <summary>
	/// What a toolkit's control does for its description: build the native control, load its
	/// content and bring it up to date with the description.
	/// </summary>
	public interface IControl {
		void Create ();

		void Load ();

		void Update ();
	}
}
