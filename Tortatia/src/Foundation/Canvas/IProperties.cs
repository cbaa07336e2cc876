namespace Foundation.Canvas
{
	/// <summary>
	/// A property editor hosted by PropertyForm: LoadObject fills the controls from the object,
	/// SaveObject writes them back when the user applies.
	/// </summary>
	public interface IProperties
	{
		void LoadObject(Object2D Obj);

		void SaveObject(Object2D Obj);
	}
}
