namespace Foundation.Platform;

/// <summary>
/// Edge colour, in the order of the settings form's list; the platform draws
/// DarkerEntityColor as entity-coloured edges tinted darker by EdgeDarkening.
/// </summary>
public enum Canvas3DEdgeColorMethod
{
    SingleColor,
    ByEntity,
    DarkerEntityColor,
    Tinted = DarkerEntityColor
}
