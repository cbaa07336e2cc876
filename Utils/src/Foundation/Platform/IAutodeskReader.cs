namespace Foundation.Platform;

using Foundation.Drawing;
using System.Collections.Generic;

/// <summary>
/// Reads a CAD file; Layers lists the file's layers and only those added to SelectedLayers are
/// drawn.
/// </summary>
public interface IAutodeskReader
{
    List<string> Layers { get; }

    List<string> SelectedLayers { get; }

    void Load(string filename);

    void Draw(Block2DDrawer drawer);

    void Exit();
}
