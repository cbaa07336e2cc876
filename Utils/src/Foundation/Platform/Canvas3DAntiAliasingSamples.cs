namespace Foundation.Platform;

/// <summary>
/// Samples per pixel when anti-aliasing is on.
/// </summary>
public enum Canvas3DAntiAliasingSamples
{
    x2,
    x4,
    x8,
    x16
}
