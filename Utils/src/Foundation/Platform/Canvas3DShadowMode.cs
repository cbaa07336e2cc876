namespace Foundation.Platform;

/// <summary>
/// Shadow drawing, in the order of the settings form's list.
/// </summary>
public enum Canvas3DShadowMode
{
    None,
    Planar,
    Realistic
}
