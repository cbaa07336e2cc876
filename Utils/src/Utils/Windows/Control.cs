/*
 * Base model for toolkit-neutral controls. Each property setter stores the new value and then
 * calls Update, which casts the object to IControl, so a runtime instance must implement IControl
 * or the cast throws InvalidCastException. Row and Column are plain fields and trigger no refresh.
 */
using System.Windows.Forms;

namespace Utils.Windows {
	public class Control {
		public int Column;
		public int Row;

		private Padding m_Padding = new Padding (0);

		private Color m_BackColor = Colors.Control;
		private bool m_Enabled = true;
		private Color m_ForeColor = Colors.Black;

		private bool m_Visible = true;

		public bool Enabled {
			get { return m_Enabled; }
			set {
				m_Enabled = value;
				this.Update ();
			}
		}

		public bool Visible {
			get { return m_Visible; }
			set {
				m_Visible = value;
				this.Update ();
			}
		}

		public Color ForeColor {
			get { return m_ForeColor; }
			set {
				m_ForeColor = value;
				this.Update ();
			}
		}

		public Color BackColor {
			get { return m_BackColor; }
			set {
				m_BackColor = value;
				this.Update ();
			}
		}

		public Padding Padding {
			get { return m_Padding; }
			set {
				m_Padding = value;
				this.Update ();
			}
		}

		public void Update () {
			((IControl) (object) this).Update ();
		}
	}
}
