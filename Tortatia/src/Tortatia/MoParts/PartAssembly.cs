/*
 * PartAssembly groups child parts held as PartReferences and renders them one after another in the
 * order they were added. A size change clears the children and calls Build, which subclasses
 * override to create them again from the new Width, Depth and Height.
 */
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.MoParts
{
    public class PartAssembly : Part, IPartAssembly
    {
        #region Protected Fields

        protected GenericCollection<PartReference> PartReferences = new GenericCollection<PartReference>();

        #endregion

        #region Public Methods

        public void Add(PartReference PartReference)
        {
            PartReferences.Add(PartReference);
        }

        public override void Render(IDrawer3D G3D)
        {
            foreach (var partreference in PartReferences)
            {
                partreference.Render(G3D);
            }
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
            // Clear runs before Build, so a resize replaces the children and does not add a second
            // set.
            Clear();
            Build();
        }

        #endregion

        #region Protected Methods

        public void Clear()
        {
            PartReferences.Clear();
        }

        protected virtual void Build()
        {
        }

        #endregion
    }
}
