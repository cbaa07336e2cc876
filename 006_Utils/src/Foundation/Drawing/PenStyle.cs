namespace Foundation.Drawing;

/// <summary>
/// Line style of an IDrawer pen.
/// </summary>
public enum PenStyle
{
    SOLID,
    DASH,
    DOT,
    NONE
}
