namespace Foundation.Platform;

using Foundation.Drawing;
using Foundation.Drawing3D;
using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The platform implementation behind the static Factory; the start hands one to
/// Factory.Initialize.
/// </summary>
public interface IFactory
{
    IAutocadOutput CreateAutocadOutput();

    IAutodeskReader CreateAutodeskReader();

    Control CreateControl3D();

    IReport CreateReport();

    string GenerateSource2DFromAutocad(string filename);

    string GenerateSource3DFromAutocad(string filename);

    IDrawable2D LoadDWG(Stream stream);

    IDrawable3D LoadSTEP(Stream stream);

    void OnExit(object sender, EventArgs args);

    void SaveAutodesk(string filename, Action<IDrawer3D> drawAction);
}
