/*
 * Builds three fixed product definitions: a parametric drawer, a key and a leveler. Each is a
 * ProductDef filled through the Helper add methods with 2D front elements (the leveler also gets
 * side elements) and 3D elements. Positions and sizes are stored as strings. In the drawer these
 * strings are expressions over the Width, Depth, Height and Color properties declared first in the
 * same method, so later elements refer to those properties by name. The key and leveler declare no
 * properties and use only constant strings, and every call of these methods builds a new object.
 */
namespace Tortatia.Products
{
    using System;
    using global::Tortatia.MoDesigner.Products;

    internal static partial class StandardProductsFactory
    {
        /// <summary>
        /// Creates <see cref="ProductDef" /> for a Cabinet Drawer product
        /// </summary>
        /// <returns>The created <see cref="ProductDef" /></returns>
        private static ProductDef Create_Cabinet_Drawer()
        {
            // Title is left null here and on every property except Color.
            var productDef = new ProductDef { Name = "Cabinet.Drawer", Title = null };

            // Defaults are strings (Width 36, Depth 18, Height 5) and feed the expressions below;
            // with them the drawer face is 36 - 1.625 = 34.375 wide and 5 - 0.125 = 4.875 tall.
            Helper.AddPropertyDef(productDef, propertyDef => { propertyDef.Name = "Width"; propertyDef.DefaultValue = "36"; propertyDef.Title = null; propertyDef.PropertyType = PropertyType.Length; propertyDef.Editable = true; });
            Helper.AddPropertyDef(productDef, propertyDef => { propertyDef.Name = "Depth"; propertyDef.DefaultValue = "18"; propertyDef.Title = null; propertyDef.PropertyType = PropertyType.Length; propertyDef.Editable = true; });
            Helper.AddPropertyDef(productDef, propertyDef => { propertyDef.Name = "Height"; propertyDef.DefaultValue = "5"; propertyDef.Title = null; propertyDef.PropertyType = PropertyType.Length; propertyDef.Editable = true; });
            // The default carries its own inner quotes, matching the String type, while the
            // material expressions below name the property bare as Color.
            Helper.AddPropertyDef(productDef, propertyDef => { propertyDef.Name = "Color"; propertyDef.DefaultValue = "\"100.003\""; propertyDef.Title = "Color"; propertyDef.PropertyType = PropertyType.String; propertyDef.Editable = true; });
            // Drawer, Handle #1 and Handle #2 share X 0.625 and width Width - 1.625, so they cover
            // the same horizontal range; the handles are placed by offsets from Height, keeping
            // them near the top edge as Height changes.
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D => { rectangleElement2D.Name = "Drawer"; rectangleElement2D.X = "0.625"; rectangleElement2D.Y = "0"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "Width - 1.625"; rectangleElement2D.Height = "Height - 0.125"; });
            // With Height 5 this strip runs from 2.772 to 2.772 + 1.478 = 4.25, the same band as
            // the notch in the facade profile below (Height - 2.228 up to Height - 0.75).
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D => { rectangleElement2D.Name = "Handle #1"; rectangleElement2D.X = "0.625"; rectangleElement2D.Y = "Height - 2.228"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "Width - 1.625"; rectangleElement2D.Height = "1.478"; });
            // With Height 5 this strip runs from 3.415 to 3.415 + 0.865 = 4.28.
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D => { rectangleElement2D.Name = "Handle #2"; rectangleElement2D.X = "0.625"; rectangleElement2D.Y = "Height - 1.585"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "Width - 1.625"; rectangleElement2D.Height = "0.865"; });
            // Condition "true" keeps the dimension active; its Width expression is bound to the
            // product's Height property while its Height is the constant 5.
            Helper.AddElement2D<DimensionVerticalElement2D>(productDef.Front.Elements, dimensionVerticalElement2D => { dimensionVerticalElement2D.Name = "Dimension V"; dimensionVerticalElement2D.Condition = "true"; dimensionVerticalElement2D.X = "0"; dimensionVerticalElement2D.Y = "0"; dimensionVerticalElement2D.Angle = "0"; dimensionVerticalElement2D.Width = "Height"; dimensionVerticalElement2D.Height = "5"; });

            // The cube's right edge is 0.625 + (Width - 1.625) = Width - 1, its depth is Depth
            // trimmed by 1.625, and Material refers to the Color property.
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, cubeElement3D => { cubeElement3D.Name = "Drawer"; cubeElement3D.X = "0.625"; cubeElement3D.Y = "1"; cubeElement3D.Z = "0"; cubeElement3D.XRot = "0"; cubeElement3D.YRot = "0"; cubeElement3D.ZRot = "0"; cubeElement3D.Width = "Width - 1.625"; cubeElement3D.Height = "Height - 0.125"; cubeElement3D.Depth = "Depth - 1.625"; cubeElement3D.Material = "Color"; });
            // X = Width - 1 equals the cube's right edge, and the extrusion length Width - 1.625
            // equals the cube's width (34.375 with defaults), so the profile under the two -90
            // rotations is given the same length as the drawer body.
            Helper.AddElement3D<ExtrusionElement3D>(productDef.ThreeD.Elements, extrusionElement3D => { extrusionElement3D.Name = "Facade"; extrusionElement3D.X = "Width - 1"; extrusionElement3D.Y = "1"; extrusionElement3D.Z = "0"; extrusionElement3D.XRot = "0"; extrusionElement3D.YRot = "-90"; extrusionElement3D.ZRot = "-90"; extrusionElement3D.Extrusion = "Width - 1.625"; extrusionElement3D.Material = "Color"; extrusionElement3D.Closed = true;
                // The eight absolute points describe a closed profile 1 wide and Height - 0.125
                // tall; with Height 5 they run (0,0), (1,0), (1,2.772), step in to X 0.375 at
                // 3.415 and up to 4.25, back out to X 1, up to 4.875 and back to X 0.
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "0"; pointPath2D.Y = "0"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "1"; pointPath2D.Y = "0"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "1"; pointPath2D.Y = "Height - 2.228"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "0.375"; pointPath2D.Y = "Height - 1.585"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "0.375"; pointPath2D.Y = "Height - 0.75"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "1"; pointPath2D.Y = "Height - 0.75"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "1"; pointPath2D.Y = "Height - 0.125"; pointPath2D.IsRelative = false; });
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, pointPath2D => { pointPath2D.X = "0"; pointPath2D.Y = "Height - 0.125"; pointPath2D.IsRelative = false; });
            });

            // Nothing is cached, so each call returns a separate definition that the caller may
            // change freely.
            return productDef;
        }

        /// <summary>
        /// Creates <see cref="ProductDef" /> for a Cabinet Key product
        /// </summary>
        /// <returns>The created <see cref="ProductDef" /></returns>
        private static ProductDef Create_Cabinet_Key()
        {
            // No properties are declared, so every geometry value below is a constant.
            var productDef = new ProductDef { Name = "Cabinet.Key", Title = null };

            // A single full arc from 0 to 360 with radius 0.4 around the origin forms the round
            // outline.
            Helper.AddElement2D<PolygonElement2D>(productDef.Front.Elements, polygonElement2D => { polygonElement2D.Name = "Key (Circle)"; polygonElement2D.X = "0"; polygonElement2D.Y = "0";
                Helper.AddPath2D<ArcPath2D>(polygonElement2D.Path, arcPath2D => { arcPath2D.X = "0"; arcPath2D.Y = "0"; arcPath2D.StartAngle = "0"; arcPath2D.EndAngle = "360"; arcPath2D.Radius = "0.4"; arcPath2D.IsRelative = false; });
            });
            // Centered on the origin: X -0.025 with width 0.05 spans -0.025 to 0.025 and Y -0.25
            // with height 0.5 spans -0.25 to 0.25, inside the 0.4 circle.
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D => { rectangleElement2D.Name = "Rectangle"; rectangleElement2D.X = "-0.025"; rectangleElement2D.Y = "-0.25"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "0.05"; rectangleElement2D.Height = "0.5"; });

            // Only the circle is extruded, 0.005 deep; the material is a quoted literal rather
            // than a property name.
            Helper.AddElement3D<ExtrusionElement3D>(productDef.ThreeD.Elements, extrusionElement3D => { extrusionElement3D.Name = "Key"; extrusionElement3D.X = "0"; extrusionElement3D.Y = "0"; extrusionElement3D.Z = "0"; extrusionElement3D.XRot = "0"; extrusionElement3D.YRot = "0"; extrusionElement3D.ZRot = "0"; extrusionElement3D.Extrusion = "0.005"; extrusionElement3D.Material = "\"Aluminium\""; extrusionElement3D.Closed = true;
                Helper.AddPath2D<ArcPath2D>(extrusionElement3D.Path, arcPath2D => { arcPath2D.X = "0"; arcPath2D.Y = "0"; arcPath2D.StartAngle = "0"; arcPath2D.EndAngle = "360"; arcPath2D.Radius = "0.4"; arcPath2D.IsRelative = false; });
            });

            return productDef;
        }

        /// <summary>
        /// Creates <see cref="ProductDef" /> for a Cabinet Leveler product
        /// </summary>
        /// <returns>The created <see cref="ProductDef" /></returns>
        private static ProductDef Create_Cabinet_Leveler()
        {
            // No properties are declared, and Front and Side receive identical rectangle pairs.
            var productDef = new ProductDef { Name = "Cabinet.Leveler", Title = null };

            // Base is 1 wide centered on X 0 (from -0.5 to 0.5) and 0.313 tall, the same width as
            // the 0.5-radius disk in 3D.
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D => { rectangleElement2D.Name = "Base"; rectangleElement2D.X = "-0.5"; rectangleElement2D.Y = "0"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "1"; rectangleElement2D.Height = "0.313"; });
            // Screw is 0.3 wide (from -0.15 to 0.15), the same width as the 0.150-radius cylinder
            // in 3D, and starts at Y 0.313, the top of the base.
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D => { rectangleElement2D.Name = "Screw"; rectangleElement2D.X = "-0.15"; rectangleElement2D.Y = "0.313"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "0.3"; rectangleElement2D.Height = "0.187"; });

            // These repeat the Front values, so a change to one view has to be copied to the other
            // to keep them alike.
            Helper.AddElement2D<RectangleElement2D>(productDef.Side.Elements, rectangleElement2D => { rectangleElement2D.Name = "Base"; rectangleElement2D.X = "-0.5"; rectangleElement2D.Y = "0"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "1"; rectangleElement2D.Height = "0.313"; });
            Helper.AddElement2D<RectangleElement2D>(productDef.Side.Elements, rectangleElement2D => { rectangleElement2D.Name = "Screw"; rectangleElement2D.X = "-0.15"; rectangleElement2D.Y = "0.313"; rectangleElement2D.Rotation = "0"; rectangleElement2D.Width = "0.3"; rectangleElement2D.Height = "0.187"; });

            // The base disk extrudes 0.313 up from Z 0.
            Helper.AddElement3D<ExtrusionElement3D>(productDef.ThreeD.Elements, extrusionElement3D => { extrusionElement3D.Name = "Base"; extrusionElement3D.X = "0"; extrusionElement3D.Y = "0"; extrusionElement3D.Z = "0"; extrusionElement3D.XRot = "0"; extrusionElement3D.YRot = "0"; extrusionElement3D.ZRot = "0"; extrusionElement3D.Extrusion = "0.313"; extrusionElement3D.Material = "\"Aluminium\""; extrusionElement3D.Closed = true;
                Helper.AddPath2D<ArcPath2D>(extrusionElement3D.Path, arcPath2D => { arcPath2D.X = "0"; arcPath2D.Y = "0"; arcPath2D.StartAngle = "0"; arcPath2D.EndAngle = "360"; arcPath2D.Radius = "0.5"; arcPath2D.IsRelative = false; });
            });
            // Z 0.313 sets the screw on top of the base; the extrusion is written as a difference,
            // 0.529 - 0.313 = 0.216, so the screw's top lands at Z 0.529.
            Helper.AddElement3D<ExtrusionElement3D>(productDef.ThreeD.Elements, extrusionElement3D => { extrusionElement3D.Name = "Screw"; extrusionElement3D.X = "0"; extrusionElement3D.Y = "0"; extrusionElement3D.Z = "0.313"; extrusionElement3D.XRot = "0"; extrusionElement3D.YRot = "0"; extrusionElement3D.ZRot = "0"; extrusionElement3D.Extrusion = "0.529 - 0.313"; extrusionElement3D.Material = "\"Aluminium\""; extrusionElement3D.Closed = true;
                Helper.AddPath2D<ArcPath2D>(extrusionElement3D.Path, arcPath2D => { arcPath2D.X = "0"; arcPath2D.Y = "0"; arcPath2D.StartAngle = "0"; arcPath2D.EndAngle = "360"; arcPath2D.Radius = "0.150"; arcPath2D.IsRelative = false; });
            });

            return productDef;
        }
    }
}
