/*
 * Puts a full-size PlainShelf at the origin and a FrontBRA of the same width, positioned at Depth
 * + 0.1, just past the shelf.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class ShelfBRA : PartAssembly
    {
        protected override void Build()
        {
            Add(new PartReference(new PlainShelf(), Width, Depth, Height, 0, 0, 0, 0, 0, 0));
            Add(new PartReference(new FrontBRA(), Width, 0, 0, Depth + 0.1f, 0, 0, 0, 0, 0));
        }
    }
}
