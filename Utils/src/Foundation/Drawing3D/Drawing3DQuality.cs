/*
 * Holds triangulation settings per thread: Current is this thread's value or else the shared
 * Legacy defaults, and Run installs a value for the length of an action.
 */
namespace Foundation.Drawing3D;

using System;

/// <summary>
/// Quality settings for mesh triangulation in <see cref="Drawer3DExtensions"/>.
/// </summary>
public sealed class Drawing3DQuality
{
    public static readonly Drawing3DQuality Legacy = new Drawing3DQuality();

    [ThreadStatic]
    private static Drawing3DQuality _current;

    public static Drawing3DQuality Current => _current ?? Legacy;
    public bool ExactFaceTriangulation { get; set; }

    public bool MergeObjectFaces { get; set; }
    public int CurveDetail { get; set; } = 1;

    public static void Run(Drawing3DQuality quality, Action action)
    {
        var previous = _current;
        _current = quality;
        try
        {
            action();
        }
        finally
        {
            // The previous value is restored in a finally block, so it comes back even after an
            // exception in action or a nested Run.
            _current = previous;
        }
    }
}
