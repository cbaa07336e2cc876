namespace Foundation.Platform;

using Foundation.Drawing3D;

/// <summary>
/// Draws the scene into the 3D drawer the canvas hands in.
/// </summary>
public delegate void RenderDelegate(IDrawer3D drawer);
