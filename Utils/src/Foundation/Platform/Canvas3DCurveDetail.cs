namespace Foundation.Platform;

/// <summary>
/// Tessellation of curved surfaces.
/// </summary>
public enum Canvas3DCurveDetail
{
    Normal,
    Fine,
    VeryFine
}
