/*
 * Builds two parametric product definitions: an upright frame with repeated brace kits, and a
 * shelf level made of two beams carrying repeated meshes, pots and lights. Each method creates a
 * ProductDef, registers its editable properties with defaults, then adds child components, front
 * and side 2D drawing elements, 3D solids and quote lines. All geometry, counts and conditions are
 * expression strings written in terms of the product's own property names, and children are linked
 * to other product definitions only by name string. Values flow to a child through property refs
 * whose Value is an expression evaluated in the parent's scope.
 */
using System;
using Tortatia.MoDesigner.Products;


namespace Tortatia.Products
{
    internal static partial class StandardProductsFactory
    {
        /// <summary>
        /// Defines a frame of two uprights, each 1.25 wide and 2 deep, set Width apart, with a
        /// column of brace kits stacked between them. The front view draws both uprights, the side
        /// view draws one upright's depth, the 3D view adds two cubes, and a single quote line
        /// prices the frame from its Width and Height.
        /// </summary>
        private static ProductDef Create_GreenRak_Frame()
        {
            var x = new ProductDef
            {
                Name = "GreenRak.Frame",
                Title = null
            };

            // The expressions below refer to these three properties by these exact name strings,
            // so a renamed property must be renamed in every expression that uses it as well.
            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "Width";
                propertyDef.DefaultValue = "48";
                propertyDef.Title = "Width";
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "Height";
                propertyDef.DefaultValue = "150";
                propertyDef.Title = "Height";
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "Color";
                // The escaped quotes make the default a quoted text literal inside the expression
                // rather than a number, which matches the Text property type.
                propertyDef.DefaultValue = "\"101.006\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.Text;
                propertyDef.Editable = true;
            });

            // Repeats the brace kit up the frame. It starts 1.25 in on X, flush with the inner
            // face of the left upright, and 5 up on Z.
            Helper.AddComponent<ArrayComponent>(x, arrayComponent =>
            {
                arrayComponent.Name = "Braces";
                arrayComponent.ProductName = "GreenRak.BraceKit";
                arrayComponent.X = "1.25";
                arrayComponent.Y = "0";
                arrayComponent.Z = "5";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "true";
                // The top and bottom 5 units are left out of the braced span, and one brace is
                // placed per whole 60 units of what remains. Example: Height 150 gives (150 - 10)
                // / 60 = 2.33, floored to 2 braces. Heights below 70 give a count of 0.
                arrayComponent.ArrayCount = "floor((Height - 10) / 60)";
                arrayComponent.OffsetX = "0";
                arrayComponent.OffsetY = "0";
                // Divides the braced span evenly among the braces. With Height 150 and 2 braces,
                // each step is 140 / 2 = 70, so the braces start at Z = 5 and Z = 75.
                arrayComponent.OffsetZ = "(Height - 10) / floor((Height - 10) / 60)";
                arrayComponent.PropertyName = null;
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Width";
                    // Takes off both upright widths so the brace fits between them. The default 48
                    // gives 48 - 2.5 = 45.5.
                    propertyRef.Value = "Width - 2.5";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Height";
                    // Each brace is as tall as one step of the array, so together the braces fill
                    // the span from Z = 5 to Height - 5 without gaps.
                    propertyRef.Value = "(Height - 10) / floor((Height - 10) / 60)";
                });
            });

            // The front view shows the two uprights as 1.25-wide rectangles running the full
            // Height.
            Helper.AddElement2D<RectangleElement2D>(x.Front.Elements, rectangleElement2D =>
            {
                rectangleElement2D.Name = "Frame Gauche";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "1.25";
                rectangleElement2D.Height = "Height";
            });

            Helper.AddElement2D<RectangleElement2D>(x.Front.Elements, rectangleElement2D =>
            {
                rectangleElement2D.Name = "Frame Droit";
                // Placing the left edge at Width - 1.25 keeps the right upright's outer face at X
                // = Width, so the overall frame width equals the Width property.
                rectangleElement2D.X = "Width - 1.25";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "1.25";
                rectangleElement2D.Height = "Height";
            });

            // The side view shows one upright's 2-unit depth, the same value used as the 3D cubes'
            // Depth.
            Helper.AddElement2D<RectangleElement2D>(x.Side.Elements, rectangleElement2D =>
            {
                rectangleElement2D.Name = "Frame";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "2";
                rectangleElement2D.Height = "Height";
            });

            // Both 3D uprights use the same size as the 2D rectangles. The right upright is moved
            // by Width - 1.25 in the same way as in the front view.
            Helper.AddElement3D<CubeElement3D>(x.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name = "Left Upright";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "1.25";
                cubeElement3D.Height = "Height";
                cubeElement3D.Depth = "2";
                // Material is the Color expression, so the upright takes whatever text value the
                // Color property holds.
                cubeElement3D.Material = "Color";
            });

            Helper.AddElement3D<CubeElement3D>(x.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name = "Right Upright";
                cubeElement3D.X = "Width - 1.25";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "1.25";
                cubeElement3D.Height = "Height";
                cubeElement3D.Depth = "2";
                cubeElement3D.Material = "Color";
            });

            // The frame contributes exactly one quote line, and its Condition is always true.
            Helper.AddQuoteLineRef(x.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "Frame";
                quoteLineRef.Color = "Color";
                // The braced parts of the product code name the Width and Height properties, each
                // followed by a format code after the colon. The rest of the string is literal
                // text.
                quoteLineRef.Product = "CW.LFB.{Width:8TH}.{Height:0000_8TH}/KD";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "true";
            });

            return x;
        }

        /// <summary>
        /// Defines one shelf level. Two beams run the length Width along the front and back edges.
        /// Meshes, pots and lights repeat along X in 48-unit bays. Front and side drawings are
        /// switched on and off by the Show and Has flags.
        /// </summary>
        private static ProductDef Create_GreenRak_Shelf_LightDutyBeam()
        {
            var x = new ProductDef
            {
                Name = "GreenRak.Shelf.LightDutyBeam",
                Title = null
            };

            // Width sets the beam length and the number of 48-unit bays. Depth sets the spacing
            // between the two beams and the Y centre line of the bay items.
            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "Width";
                propertyDef.DefaultValue = "96";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "42";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });

            // IsBase is not used in this definition's own geometry. It is passed unchanged to both
            // beams.
            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "IsBase";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            // These three flags are only used as Conditions on the 2D drawing elements. They do
            // not affect the 3D components.
            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "ShowPlant";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "ShowPots";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "ShowLights";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            // LightHeight is the Z of the luminaire array and the drawing Y of the light outlines
            // in both the front and the side views.
            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "LightHeight";
                propertyDef.DefaultValue = "72";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "HasLights";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = "Has Lights";
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "HasPots";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            // HasMeshes controls both the mesh component array and the two mesh drawings, so
            // turning it off removes the meshes from the model and from the views together.
            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "HasMeshes";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Bool;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(x, propertyDef =>
            {
                propertyDef.Name = "Color";
                // As for the frame, the escaped quotes make the default a text literal. This
                // default differs from the frame's.
                propertyDef.DefaultValue = "\"101.007\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.Text;
                propertyDef.Editable = true;
            });

            // The front beam starts at the origin with no rotation. It receives Length = Width and
            // a fixed 2.5 by 3 cross-section, and it passes on IsBase and Color.
            Helper.AddComponent<ReferenceComponent>(x, referenceComponent =>
            {
                referenceComponent.Name = "Beam #1";
                referenceComponent.ProductName = "Dalmeto.Beam";
                referenceComponent.X = "0";
                referenceComponent.Y = "0";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Length";
                    propertyRef.Value = "Width";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "2.5";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "3";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Type";
                    propertyRef.Value = "0";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "IsBase";
                    propertyRef.Value = "IsBase";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            Helper.AddComponent<ReferenceComponent>(x, referenceComponent =>
            {
                referenceComponent.Name = "Beam #2";
                referenceComponent.ProductName = "Dalmeto.Beam";
                // The back beam is anchored at the opposite corner (Width, Depth) and turned half
                // a turn about Z, so it mirrors the front beam across the shelf. Its property refs
                // are the same as Beam #1's.
                referenceComponent.X = "Width";
                referenceComponent.Y = "Depth";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "180";
                referenceComponent.Condition = "true";
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Length";
                    propertyRef.Value = "Width";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "2.5";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "3";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Type";
                    propertyRef.Value = "0";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "IsBase";
                    propertyRef.Value = "IsBase";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            // Meshes sit 4 up, centred on Depth / 2, with one mesh per 48-unit bay. The first mesh
            // is at X = 24, the centre of the first bay. The whole array is skipped when HasMeshes
            // is false.
            Helper.AddComponent<ArrayComponent>(x, arrayComponent =>
            {
                arrayComponent.Name = "Meshes";
                arrayComponent.ProductName = "Dalmeto.Mesh";
                arrayComponent.X = "24";
                arrayComponent.Y = "Depth / 2";
                arrayComponent.Z = "4";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "HasMeshes";
                // Rounds up so a partial bay still gets an item. Example: Width 96 gives 2 meshes
                // at X = 24 and X = 72. Width 100 gives ceiling(2.08) = 3. The autopot and
                // luminaire arrays use the same count expression, so the three arrays always line
                // up.
                arrayComponent.ArrayCount = "ceiling(Width / 48)";
                arrayComponent.OffsetX = "48";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "0";
                arrayComponent.PropertyName = null;
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "Depth";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    // Each mesh is given the full shelf Depth and the 48-unit bay width, matching
                    // OffsetX.
                    propertyRef.Name = "Width";
                    propertyRef.Value = "48";
                });
            });

            // Pots use the same bay layout as the meshes but sit 8 up. They always appear and pass
            // on the shelf's ShowPlant flag.
            Helper.AddComponent<ArrayComponent>(x, arrayComponent =>
            {
                arrayComponent.Name = "Autopots";
                arrayComponent.ProductName = "Buyout.Autopot";
                arrayComponent.X = "24";
                arrayComponent.Y = "Depth / 2";
                arrayComponent.Z = "8";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "true";
                arrayComponent.ArrayCount = "ceiling(Width / 48)";
                arrayComponent.OffsetX = "48";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "0";
                arrayComponent.PropertyName = null;
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "ShowPlant";
                    propertyRef.Value = "ShowPlant";
                });
            });

            // Lights repeat on the same 48-unit bays. Their height comes from LightHeight, so
            // changing that one property moves the 3D lights and both light drawings together.
            Helper.AddComponent<ArrayComponent>(x, arrayComponent =>
            {
                arrayComponent.Name = "Luminaire";
                arrayComponent.ProductName = "Buyout.Heliospectra";
                arrayComponent.X = "24";
                arrayComponent.Y = "Depth / 2";
                arrayComponent.Z = "LightHeight";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "true";
                arrayComponent.ArrayCount = "ceiling(Width / 48)";
                arrayComponent.OffsetX = "48";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "0";
                arrayComponent.PropertyName = null;
            });

            // The front view stacks three outlines at X = 0: pots at Y = 3, on top of the 3-unit
            // beam height; meshes at Y = 1; and lights at LightHeight. Each outline has its own
            // Show or Has condition.
            Helper.AddElement2D<ObjectElement2D>(x.Front.Elements, objectElement2D =>
            {
                objectElement2D.Name = "Autopot-Front";
                objectElement2D.X = "0";
                objectElement2D.Y = "3";
                objectElement2D.Rotation = "0";
                objectElement2D.Condition = "ShowPots";
                objectElement2D.ScaleX = "1";
                objectElement2D.ScaleY = "1";
                // The outline's segments are built by Helper.GetSegments from an embedded resource
                // and appended to the element's segment list.
                objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Autopot_Front));
            });

            Helper.AddElement2D<ObjectElement2D>(x.Front.Elements, objectElement2D =>
            {
                objectElement2D.Name = "Heliospectra-Front";
                objectElement2D.X = "0";
                objectElement2D.Y = "LightHeight";
                objectElement2D.Rotation = "0";
                objectElement2D.Condition = "ShowLights";
                objectElement2D.ScaleX = "1";
                objectElement2D.ScaleY = "1";
                objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Heliospectra_Front));
            });

            Helper.AddElement2D<ObjectElement2D>(x.Front.Elements, objectElement2D =>
            {
                objectElement2D.Name = "Mesh-Front";
                objectElement2D.X = "0";
                objectElement2D.Y = "1";
                objectElement2D.Rotation = "0";
                objectElement2D.Condition = "HasMeshes";
                // Stretches the mesh outline horizontally by Depth / 48. Example: the default
                // Depth 42 gives a scale of 0.875.
                objectElement2D.ScaleX = "Depth / 48";
                objectElement2D.ScaleY = "1";
                objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Mesh_Front));
            });

            // The side view draws the beam as a rectangle Width long and 3 high.
            Helper.AddElement2D<RectangleElement2D>(x.Side.Elements, rectangleElement2D =>
            {
                rectangleElement2D.Name = "Rectangle";
                // Starting 24 to the left means the drawing's X = 0 matches the first bay centre
                // at 3D X = 24. This keeps the repeated side outlines below centred on their bays.
                rectangleElement2D.X = "-24";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width";
                rectangleElement2D.Height = "3";
            });

            // Repeats the side outlines once per bay, every 48 units. The count expression is the
            // same one the 3D arrays use, so the side view shows the same number of pots, lights
            // and meshes as the model.
            Helper.AddElement2D<ArrayElement2D>(x.Side.Elements, arrayElement2D =>
            {
                arrayElement2D.Name = "Array";
                arrayElement2D.OffsetX = "48";
                arrayElement2D.OffsetY = "0";
                // For the default Width 96, this gives 2 repetitions, drawn at X = 0 and X = 48
                // relative to the beam rectangle that starts at -24.
                arrayElement2D.ArrayCount = "ceiling(Width / 48)";
                Helper.AddElement2D<ObjectElement2D>(arrayElement2D.Elements, objectElement2D =>
                {
                    objectElement2D.Name = "Autopot-Side";
                    objectElement2D.X = "0";
                    objectElement2D.Y = "3";
                    objectElement2D.Rotation = "0";
                    objectElement2D.Condition = "ShowPots";
                    objectElement2D.ScaleX = "1";
                    objectElement2D.ScaleY = "1";
                    objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Autopot_Side));
                });
                Helper.AddElement2D<ObjectElement2D>(arrayElement2D.Elements, objectElement2D =>
                {
                    objectElement2D.Name = "Heliospectra-Side";
                    objectElement2D.X = "0";
                    objectElement2D.Y = "LightHeight";
                    objectElement2D.Rotation = "0";
                    objectElement2D.Condition = "ShowLights";
                    objectElement2D.ScaleX = "1";
                    objectElement2D.ScaleY = "1";
                    objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Heliospectra_Side));
                });
                Helper.AddElement2D<ObjectElement2D>(arrayElement2D.Elements, objectElement2D =>
                {
                    objectElement2D.Name = "Mesh-Side";
                    objectElement2D.X = "0";
                    objectElement2D.Y = "1";
                    objectElement2D.Rotation = "0";
                    objectElement2D.Condition = "HasMeshes";
                    objectElement2D.ScaleX = "1";
                    objectElement2D.ScaleY = "1";
                    objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Mesh_Side));
                });
            });

            return x;
        }
    }
}
