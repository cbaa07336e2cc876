namespace Foundation.Platform;

using System.Drawing;

/// <summary>
/// The 3D view control created by Factory.CreateControl3D.
/// </summary>
public interface ICanvas3D
{
    event RenderDelegate Render;

    void EnterGraphics();

    void LeaveGraphics();

    void FrameView();

    void AddLayer(string layer);

    void SetLayerVisibility(string layerName, bool visible);

    void CopyImage(Size size);

    Image GetImage(Size size);

    string GetInfos();

    Canvas3DConfig GetConfig();

    Canvas3DConfig GetDefaultConfig();

    bool ApplyConfig(Canvas3DConfig config);
}
