/*
 * WinForms picture box that fills its cell with a sunken border on a light gray background, and
 * exposes Image, Visible and Enabled through the IPicture contract.
 */
using System.Drawing;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal class Picture : QWF.PictureBox, Windows.Picture.IPicture
{
    public Picture()
    {
        BorderStyle = QWF.BorderStyle.Fixed3D;
        BackColor = Color.LightGray;
        Dock = QWF.DockStyle.Fill;
        // Zoom scales the image to fit the box while keeping its aspect ratio.
        SizeMode = QWF.PictureBoxSizeMode.Zoom;
    }

    Image  Windows.Picture.IPicture.Image { get => Image; set  => Image = value; }

    #region IControl

    bool Control.IControl.Visible
    {
        get => Visible;
        set => Visible = value;
    }

    bool Control.IControl.Enabled
    {
        get => Enabled;
        set => Enabled = value;
    }

    #endregion IControl
}
