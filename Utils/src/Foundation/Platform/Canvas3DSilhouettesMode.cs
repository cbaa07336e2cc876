namespace Foundation.Platform;

/// <summary>
/// When silhouettes are drawn, in the order of the settings form's list; None is the default,
/// never.
/// </summary>
public enum Canvas3DSilhouettesMode
{
    Never,
    Always,
    LastFrame,
    ImageBased,
    None = Never
}
