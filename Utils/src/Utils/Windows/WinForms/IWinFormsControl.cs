namespace Utils.Windows.WinForms
{
	using Control = System.Windows.Forms.Control;

	/// <summary>
	/// A control description drawn by a Windows Forms control, available after Create.
	/// </summary>
	public interface IWinFormsControl : IControl
	{
		Control GetControl();
	}
}
