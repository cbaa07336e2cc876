/*
 * Base for every element a Drawing holds; AddNode sets Parent.
 */
using OpenTK;

namespace DrawingNET {
    public abstract class Node {
        public bool NoBounds;
        public Node Parent;

        public object Tag;

        public abstract void Draw(Drawer drawer);

        public abstract Bounds3 GetBounds();
    }
}
