/*
 * Gives the empty control description a zero-size Windows Forms panel, built once by Create and
 * passed to UpdateBasic on each Update.
 */
namespace Utils.Windows.WinForms
{
	/// <summary>
	/// An empty cell: a panel with nothing in it.
	/// </summary>
	class EmptyControl : Utils.Windows.Control, IWinFormsControl
	{
		private System.Windows.Forms.Panel panel;

		void IControl.Create()
		{
			// A second Create keeps the existing panel instead of building another.
			if (panel != null) return;

			panel = new System.Windows.Forms.Panel();
			panel.Size = new System.Drawing.Size(0, 0);
			Update();
		}

		System.Windows.Forms.Control IWinFormsControl.GetControl() { return panel; }

		void IControl.Load()
		{
		}

		void IControl.Update()
		{
			// Update before Create does nothing, since no panel exists yet.
			if (panel == null) return;

			WinFormsFactory.UpdateBasic(this, panel);
		}
	}
}
