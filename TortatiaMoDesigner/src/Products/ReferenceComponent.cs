/*
 * Places another product, by name, inside a parent product's views and quote. Coordinates,
 * rotations and the condition are script expressions evaluated in the parent's current scope. When
 * the condition holds, a fresh ProductRef is built from ProductName and this component's property
 * list, then asked to draw or calculate itself, which opens its own nested scope. Each 2D view
 * saves the drawer, applies its own projection of the offset, draws, and restores.
 */
using System;
using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    public class ReferenceComponent : IComponent
    {
        public ReferenceComponent()
        {
            X = "0";
            Y = "0";
            Z = "0";
            XRot = "0";
            YRot = "0";
            ZRot = "0";
            Condition = "true";
            Properties = new List<PropertyRef>();
            Transformations = new List<Orientation>();
        }

        public string ProductName { get; set; }

        public string Condition { get; set; }

        public string X { get; set; }

        public string Y { get; set; }

        public string Z { get; set; }

        public string XRot { get; set; }

        public string YRot { get; set; }

        public string ZRot { get; set; }

        public List<Orientation> Transformations { get; set; }

        public List<PropertyRef> Properties { get; set; }
        public string Name { get; set; }

        public void DrawFront(IDrawer2D drawer)
        {
            Draw(drawer, (productRef, x, y, z, xrot, yrot, zrot) =>
            {
                // The front view takes the X and Z offsets.
                drawer.Translate(x, z); 
                productRef.DrawFront(drawer);
            });
        }

        public void DrawTop(IDrawer2D drawer)
        {
            Draw(drawer, (productRef, x, y, z, xrot, yrot, zrot) =>
            {
                drawer.Translate(x, y);
                // The top view rotates only about Z, then applies each extra orientation in list
                // order, reading only its X, Y and ZRot.
                drawer.Rotate(zrot);
                foreach (var orientation in Transformations)
                {
                    drawer.Translate(orientation.X.DoubleValue(), orientation.Y.DoubleValue());
                    drawer.Rotate(orientation.ZRot.DoubleValue());
                }
                productRef.DrawTop(drawer);
            });
        }

        public void DrawThreeD(IDrawer3D drawer, ProductRef productRef)
        {
            Draw((p, x, y, z, xrot, yrot, zrot) =>
            {
                drawer.Save();
                // The 3D drawer is saved here directly, since the 2D wrapper does not apply. Extra
                // orientations follow the main offset and rotation, in order.
                drawer.Translate(x, y, z); 
                drawer.RotateXyz(xrot, yrot, zrot);
                foreach (var orientation in Transformations)
                {
                    drawer.Translate(orientation.X.DoubleValue(), orientation.Y.DoubleValue(),
                        orientation.Z.DoubleValue());
                    drawer.RotateXyz(orientation.XRot.DoubleValue(), orientation.YRot.DoubleValue(),
                        orientation.ZRot.DoubleValue());
                }

                p.DrawThreeD(drawer);
                drawer.Restore();
            });
        }

        public void Calculate(Quote quote)
        {
            // Quoting skips coordinates and only checks the condition.
            PrepareAndAction(() => { CreateProductRef().Calculate(quote); });
        }

        public void DrawSide(IDrawer2D drawer)
        {
            Draw(drawer, (productRef, x, y, z, xrot, yrot, zrot) =>
            {
                // The side view takes the Y and Z offsets.
                drawer.Translate(y, z);
                productRef.DrawSide(drawer);
            });
        }

        public void DrawIsometric(IDrawer2D drawer)
        {
            Draw(drawer, (productRef, x, y, z, xrot, yrot, zrot) =>
            {
                drawer.Translate(y, z);
                productRef.DrawIsometric(drawer);
            });
        }

        public override string ToString()
        {
            return Name;
        }

        private ProductRef CreateProductRef()
        {
            var productRef = new ProductRef {ProductName = ProductName};
            // AddRange copies references, so the new ProductRef shares these PropertyRef objects;
            // SetProperty on it would change this component's values.
            productRef.Properties.AddRange(Properties);
            return productRef;
        }

        private void Draw(IDrawer2D drawer, Action<ProductRef, double, double, double, double, double, double> drawAction)
        {
            Draw((productRef, x, y, z, xrot, yrot, zrot) =>
            {
                drawer.Save();
                // Save and Restore confine each component's transforms, so siblings start from the
                // parent's position.
                drawAction(productRef, x, y, z, xrot, yrot, zrot);
                drawer.Restore();
            });
        }

        private void Draw(Action<ProductRef, double, double, double, double, double, double> drawAction)
        {
            // All six offsets are evaluated before the condition is checked, so they run even for
            // a hidden component. The orientation list is evaluated later, and only when drawing.
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();
            var xrot = XRot.DoubleValue();
            var yrot = YRot.DoubleValue();
            var zrot = ZRot.DoubleValue();
            PrepareAndAction(() =>
            {
                var productRef = CreateProductRef();
                drawAction(productRef, x, y, z, xrot, yrot, zrot);
            });
        }

        private void PrepareAndAction(Action action)
        {
            // Condition defaults to "true"; a false result skips the whole action.
            if (Condition.BooleanValue())
            {
                action();
            }
        }
    }
}
