/*
 * Draws in 3D every product stored in one named property of a product reference, stepping between
 * them. The start point comes from X, Y and Z and the step from OffsetX, OffsetY and OffsetZ. All
 * of these are evaluated as expressions through EngineContext.Current.
 */
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class ListComponent : IComponent
    {
        public string PropertyName { get; set; }

        public string OffsetX { get; set; }
        public string OffsetY { get; set; }
        public string OffsetZ { get; set; }

        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }

        public List<PropertyRef> Properties { get; set; }

        public string Name { get; set; }

        public ListComponent()
        {
            OffsetX = "0";
            OffsetY = "0";
            OffsetZ = "0";

            X = "0";
            Y = "0";
            Z = "0";

            Properties = new List<PropertyRef>();
        }

        public void DrawFront(IDrawer2D drawer)
        {

        }

        public void DrawSide(IDrawer2D drawer)
        {
            
        }

        public void DrawTop(IDrawer2D drawer)
        {
           
        }

        public void DrawIsometric(IDrawer2D drawer)
        {
            
        }

        public void DrawThreeD(IDrawer3D drawer, ProductRef productRef)
        {
            // Uses the first property whose Name equals PropertyName. If none matches, the method
            // returns before Save, so nothing is drawn.
            var property = productRef.Properties.FirstOrDefault(p => p.Name == PropertyName);
            
            if(property == null)
            {
                return;
            }

            drawer.Save();

            var x = EngineContext.Current.Evaluate<double>(X);
            var y = EngineContext.Current.Evaluate<double>(Y);
            var z = EngineContext.Current.Evaluate<double>(Z);

            drawer.Translate(x, y, z);

            foreach (var productRefElement in property.Products)
            {
                productRefElement.DrawThreeD(drawer);
                    
                // Offsets are evaluated inside the callback given to Process, not once before the
                // loop. There is no Save/Restore per item, so each offset Translate stacks on the
                // earlier ones. For example, with OffsetX "100" and three products, two offset
                // translates of 100 are issued before the third is drawn.
                productRefElement.Process(() =>
                {
                    var offsetX = EngineContext.Current.Evaluate<double>(OffsetX);
                    var offsetY = EngineContext.Current.Evaluate<double>(OffsetY);
                    var offsetZ = EngineContext.Current.Evaluate<double>(OffsetZ);

                    drawer.Translate(offsetX, offsetY, offsetZ);
                });
            }

            drawer.Restore();
        }

        public void Calculate(Quote quote)
        {
        }

        public override string ToString() => Name + " - List";
    }
}
