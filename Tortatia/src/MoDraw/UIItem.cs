/*
 * Pairs a control with the section name that groups it.
 */
using System.Windows.Forms;

namespace MoDraw
{
	public class UIItem
	{
		public Control Control;
		public string Section;
	}
}
