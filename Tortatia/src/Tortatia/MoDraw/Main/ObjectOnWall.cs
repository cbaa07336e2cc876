/*
 * Group object that sits on a wall; its depth is the wall's depth, or 2 when no wall is set.
 */
namespace Tortatia.MoDraw.Main;

using Foundation.Canvas;
using Products;

public class ObjectOnWall : GroupObject2D
{
    public Wall OnWall;

    /// <summary>
    /// The base position is a no-op: the getter returns 0 and the setter ignores the value.
    /// </summary>
    public virtual float Position
    {
        get => 0f;

        set {}
    }

    public ObjectOnWall() : base()
    {
    }

    public float GetDepth()
    {
        if(OnWall != null) return OnWall.Depth;
        return 2f;
    }
}
