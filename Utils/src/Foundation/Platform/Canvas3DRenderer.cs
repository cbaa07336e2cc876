namespace Foundation.Platform;

/// <summary>
/// Graphics API of the 3D view, in the order of the settings form's list.
/// </summary>
public enum Canvas3DRenderer
{
    OpenGL,
    Direct3D
}
