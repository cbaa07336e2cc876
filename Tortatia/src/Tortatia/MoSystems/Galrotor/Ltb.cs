/*
 * Defines a work shelf carried on two work shelf brackets.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LTB : ShelfAssembly
    {
        public override string GetProduct()
        {
            // Depth 11 gives LTB12; the 00 format pads to two digits, so Depth 5 gives LTB06.
            return string.Format("LTB{0:00}", Depth + 1);
        }

        protected override void Build()
        {
            base.Build();

            Add(new PartReference(new WorkShelfBracket(), 0, Depth, 0f, 0, Offset, 0, 0, 0f, 0f));
            Add(new PartReference(new WorkShelfBracket(), 0, Depth, 0f, 0, Width - Offset + 0.375f, 0, 0, 0f, 0f));
            
            // Unlike the brackets, the work shelf spans the full Width from 0 rather than
            // RealWidth from Offset, and it sits at 7.125.
            Add(new PartReference(new WorkShelf(), Width, Depth, 0.75f, 0, 0, 7.125f, 0, 0f, 0f));
        }
    }
}
