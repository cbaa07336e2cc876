/*
 * Declares a Product subclass that adds no members or overrides.
 */
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;

namespace MoDraw
{
    public class EmptyProduct : Product
    {
    }
}
