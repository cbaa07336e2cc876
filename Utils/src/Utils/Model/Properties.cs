/*
 * Base WinForms user control of 208 by 208 pixels on the system control colour. Its texts are
 * passed to Foundation.GlobalizationUI.Translate when it is constructed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Utils.Model
{
  public class Properties : UserControl
  {
    protected object obj;
    private readonly System.ComponentModel.IContainer components;
    public Properties()
    {
      InitializeComponent();
      Foundation.GlobalizationUI.Translate( this );
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.BackColor = SystemColors.Control;
      this.Name = "Properties";
      this.Size = new Size(208, 208);
    }
  }
}
