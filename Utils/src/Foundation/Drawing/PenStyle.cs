namespace Foundation.Drawing;

/// <summary>
/// Line style of an IDrawer pen.
/// </summary>
public enum PenStyle
{
    SOLID,
    DASH,
    DOT,
    NONE,
    // The same styles under the other names the drawings use.
    Solid = SOLID,
    Dash = DASH,
    Dashed = DASH,
    Dotted = DOT
}
