/*
 * Builds two product definitions, each a ProductDef whose geometry is written as expression
 * strings over the product's own properties rather than as fixed numbers. The first is a shelf
 * made of two beams, with mesh, pot and light items repeated every 48 units along its width, plus
 * front and side drawings built from stored outline segments. The second is a brace kit drawn only
 * with rectangles and cubes: three horizontal tie bars and two diagonal braces whose angle and
 * length come from Width and Height. Both methods build and return a new object and share no
 * state. Expressions refer to the declared property names, so renaming a property means editing
 * every expression that uses it.
 */
using Tortatia.MoDesigner.Products;
using System;
namespace Tortatia.Products
{
    internal static partial class StandardProductsFactory
    {
        /// <summary>
        /// Declares the shelf's editable properties, then its 3D components, then its front and
        /// side 2D elements, and returns the finished definition.
        /// </summary>
        private static ProductDef Create_GreenRak_Shelf_StepBeam()
        {
            // The Name string identifies this definition. Title stays null here, as it does for
            // most of the property definitions below.
            var productDef = new ProductDef
            {
                Name = "GreenRak.Shelf.StepBeam",
                Title = null
            };

            // Width drives the beam length, the number of repeated items and the side-view
            // rectangle. Its default of 96 gives ceiling(96 / 48) = 2 items in each array.
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                propertyDef.Name = "Width";
                propertyDef.DefaultValue = "96";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // Depth sets where the second beam sits, where the arrays are centred (Depth / 2)
                // and how wide the front mesh outline is drawn.
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "42";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // IsBase is not used in this product's own geometry. It is only passed through to
                // both beams.
                propertyDef.Name = "IsBase";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // The three Show flags are the Conditions on the 2D outlines. ShowPlant goes to
                // the pot array, while ShowPots and ShowLights only gate the front and side
                // drawings.
                propertyDef.Name = "ShowPlant";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                propertyDef.Name = "ShowPots";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                propertyDef.Name = "ShowLights";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // LightHeight is the Z of the light array and the Y of the light outlines in both
                // 2D views, so the drawings and the 3D lights stay at the same height.
                propertyDef.Name = "LightHeight";
                propertyDef.DefaultValue = "72";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                propertyDef.Name = "HasLights";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = "Has Lights";
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                propertyDef.Name = "HasPots";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // HasMeshes is the one Has flag that this method reads. It is the Condition of the
                // mesh array and of both mesh outlines.
                propertyDef.Name = "HasMeshes";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                propertyDef.Name = "Color";
                // The value is wrapped in escaped quotes, unlike the bare numeric and boolean
                // defaults. Keep the quotes when changing it.
                propertyDef.DefaultValue = "\"101.007\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            });
            // First beam: it sits at the origin unrotated and runs along X. Each property ref sets
            // a property of the referenced product, either to a parent expression such as Width or
            // to a constant such as 2.5.
            Helper.AddComponent<ReferenceComponent>(productDef, referenceComponent =>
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
                    // Length is bound to the shelf's Width, so the beam follows the shelf when
                    // Width changes.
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
                    propertyRef.Value = "1";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    // IsBase and Color pass the parent's values through by name, so both beams
                    // always share the shelf's settings.
                    propertyRef.Name = "IsBase";
                    propertyRef.Value = "IsBase";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });
            Helper.AddComponent<ReferenceComponent>(productDef, referenceComponent =>
            {
                referenceComponent.Name = "Beam #2";
                referenceComponent.ProductName = "Dalmeto.Beam";
                // Second beam: it starts at the far corner (Width, Depth) and is turned 180
                // degrees. With the defaults its 96-unit length runs from (96, 42) back toward X =
                // 0 along Y = 42, opposite the first beam. Its property refs are identical to the
                // first beam's.
                referenceComponent.X = "Width";
                referenceComponent.Y = "Depth";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                // The 180 turn is what sends the beam back over the shelf. Without it, the beam
                // would extend past X = Width.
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
                    propertyRef.Value = "1";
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
            // The mesh array repeats one item per 48-unit bay along X. It is centred in depth at
            // Depth / 2 and raised to Z = 4.
            Helper.AddComponent<ArrayComponent>(productDef, arrayComponent =>
            {
                arrayComponent.Name = "Meshes";
                arrayComponent.ProductName = "Dalmeto.Mesh";
                // The first item is centred 24 units in, half of the 48 spacing. With Width 96 the
                // items sit at X = 24 and X = 72.
                arrayComponent.X = "24";
                arrayComponent.Y = "Depth / 2";
                arrayComponent.Z = "4";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "HasMeshes";
                // The count rounds up, so a partial bay still gets an item. Width 100 gives
                // ceiling(2.083) = 3 items, at 24, 72 and 120.
                arrayComponent.ArrayCount = "ceiling(Width / 48)";
                arrayComponent.OffsetX = "48";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "0";
                arrayComponent.PropertyName = null;
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Depth";
                    // Each mesh item takes the shelf's Depth and a fixed Width of 48, matching the
                    // OffsetX spacing so that adjacent items meet edge to edge.
                    propertyRef.Value = "Depth";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Width";
                    propertyRef.Value = "48";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });
            Helper.AddComponent<ArrayComponent>(productDef, arrayComponent =>
            {
                // The pot array uses the same start, spacing and count as the mesh array, so each
                // pot lines up with a mesh bay. It sits higher, at Z = 8.
                arrayComponent.Name = "Autopots";
                arrayComponent.ProductName = "Buyout.Autopot";
                arrayComponent.X = "24";
                arrayComponent.Y = "Depth / 2";
                arrayComponent.Z = "8";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                // Condition is the literal true, so the pots are always placed in 3D. Only their
                // 2D outlines depend on a flag.
                arrayComponent.Condition = "true";
                arrayComponent.ArrayCount = "ceiling(Width / 48)";
                arrayComponent.OffsetX = "48";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "0";
                arrayComponent.PropertyName = null;
                Helper.AddPropertyRef(arrayComponent.Properties, propertyRef =>
                {
                    // The shelf passes only ShowPlant down to each pot item.
                    propertyRef.Name = "ShowPlant";
                    propertyRef.Value = "ShowPlant";
                });
            });
            Helper.AddComponent<ArrayComponent>(productDef, arrayComponent =>
            {
                // The light array follows the same 24 / 48 / ceiling(Width / 48) layout, so there
                // is one light above each pot. Its height comes from LightHeight.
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
            // The front-view outlines are drawn once, not repeated, at X = 0. Their segment lists
            // are copied from stored resources through Helper.GetSegments.
            Helper.AddElement2D<ObjectElement2D>(productDef.Front.Elements, objectElement2D =>
            {
                objectElement2D.Name = "Autopot-Front";
                objectElement2D.X = "0";
                // Y = 3 places the pot outline on top of the beam, which is 3 high.
                objectElement2D.Y = "3";
                objectElement2D.Rotation = "0";
                objectElement2D.Condition = "ShowPots";
                objectElement2D.ScaleX = "1";
                objectElement2D.ScaleY = "1";
                objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Autopot_Front));
            });
            Helper.AddElement2D<ObjectElement2D>(productDef.Front.Elements, objectElement2D =>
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
            // The mesh outline sits at Y = 1.
            Helper.AddElement2D<ObjectElement2D>(productDef.Front.Elements, objectElement2D =>
            {
                objectElement2D.Name = "Mesh-Front";
                objectElement2D.X = "0";
                objectElement2D.Y = "1";
                objectElement2D.Rotation = "0";
                objectElement2D.Condition = "HasMeshes";
                // The mesh outline is scaled only horizontally, by Depth / 48. The default depth
                // of 42 draws it at 0.875 of its stored width.
                objectElement2D.ScaleX = "Depth / 48";
                objectElement2D.ScaleY = "1";
                objectElement2D.Segments.AddRange(Helper.GetSegments(Resource.Segments_Mesh_Front));
            });
            // Side view of the beam: a 3-high rectangle Width long.
            Helper.AddElement2D<RectangleElement2D>(productDef.Side.Elements, rectangleElement2D =>
            {
                rectangleElement2D.Name = "Rectangle";
                // X = -24 shifts the rectangle so that array items at X = 0, 48 and so on fall 24
                // units in from its ends, as the 3D items do. With Width 96 the rectangle spans
                // -24 to 72, and the items at 0 and 48 each sit 24 inside it.
                rectangleElement2D.X = "-24";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width";
                rectangleElement2D.Height = "3";
            });
            // The side-view array repeats its three child outlines every 48 units. It uses the
            // same count expression as the 3D arrays, so the drawing shows one set per 3D item.
            Helper.AddElement2D<ArrayElement2D>(productDef.Side.Elements, arrayElement2D =>
            {
                arrayElement2D.Name = "Array";
                arrayElement2D.OffsetX = "48";
                arrayElement2D.OffsetY = "0";
                arrayElement2D.ArrayCount = "ceiling(Width / 48)";
                // The child outlines keep their own Conditions, so each show flag hides its
                // outline in every repetition, while the array itself has none.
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
                    // Uses the same LightHeight and ShowLights expressions as the front light
                    // outline, which keeps the two views consistent.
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
            // The definition is returned fully populated. Nothing is cached, so each call builds a
            // new instance.
            return productDef;
        }

        /// <summary>
        /// Describes the brace kit entirely with primitives: five 2D rectangles for the front view
        /// and five 3D cubes, both in the same bar order. Bars are 0.5 thick, and the cubes are 2
        /// deep.
        /// </summary>
        private static ProductDef Create_GreenRak_BraceKit()
        {
            var productDef = new ProductDef
            {
                Name = "GreenRak.BraceKit",
                Title = null
            };

            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // Width is the horizontal span of every bar and the run of each diagonal.
                propertyDef.Name = "Width";
                propertyDef.DefaultValue = "48";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // Height is the overall height. The middle tie bar sits at Height / 2, so each
                // brace climbs Height / 2 over Width.
                propertyDef.Name = "Height";
                propertyDef.DefaultValue = "40";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, propertyDef =>
            {
                // Color is used only as the 3D cubes' Material. The 2D rectangles take no colour.
                propertyDef.Name = "Color";
                propertyDef.DefaultValue = "\"101.007\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D =>
            {
                // Bottom tie bar, lying along X from the origin.
                rectangleElement2D.Name = "TieBar #1";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width";
                rectangleElement2D.Height = "0.5";
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D =>
            {
                // The lower brace starts at the bottom-left corner and is tilted up by the angle
                // whose tangent is (Height / 2) / Width.
                rectangleElement2D.Name = "Brace #1";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "atan2(Height / 2, Width)";
                // The length is the hypotenuse of the Width by Height / 2 triangle, so the brace
                // reaches the middle bar's far end. With the defaults, sqrt(48 * 48 + 20 * 20) =
                // sqrt(2704) = 52.
                rectangleElement2D.Width = "sqrt((Width * Width) + ((Height / 2) * (Height / 2)))";
                rectangleElement2D.Height = "0.5";
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D =>
            {
                // The middle tie bar at Height / 2 is where both braces end.
                rectangleElement2D.Name = "TieBar #2";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "Height / 2";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width";
                rectangleElement2D.Height = "0.5";
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D =>
            {
                // The upper brace starts at the top-left corner, Y = Height. It has the same
                // length as the lower brace.
                rectangleElement2D.Name = "Brace #2";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "Height";
                // The negative angle tilts this brace downward, so it meets the lower brace at
                // (Width, Height / 2) and the two form a sideways V.
                rectangleElement2D.Rotation = "-atan2(Height / 2, Width)";
                rectangleElement2D.Width = "sqrt((Width * Width) + ((Height / 2) * (Height / 2)))";
                rectangleElement2D.Height = "0.5";
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, rectangleElement2D =>
            {
                // Top tie bar at Y = Height. It shares its Y with the upper brace's start.
                rectangleElement2D.Name = "TieBar #3";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "Height";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width";
                rectangleElement2D.Height = "0.5";
            });

            // The 3D cubes use Z as the vertical axis, so tie-bar heights move from the 2D Y
            // values to Z. The 2-unit Depth gives the bars thickness along Y.
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name = "TieBar #1";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "Width";
                cubeElement3D.Height = "0.5";
                cubeElement3D.Depth = "2";
                // Material is the Color property expression, so all five cubes change colour
                // together.
                cubeElement3D.Material = "Color";
            });
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name = "Brace #1";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0";
                cubeElement3D.XRot = "0";
                // The tilt is about Y, which lies in the X–Z plane, and uses the same angle
                // expression as the 2D lower brace, with the opposite sign. The length expression
                // matches too, so the 3D and 2D braces stay the same size.
                cubeElement3D.YRot = "-atan2(Height / 2, Width)";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "sqrt((Width * Width) + ((Height / 2) * (Height / 2)))";
                cubeElement3D.Height = "0.5";
                cubeElement3D.Depth = "2";
                cubeElement3D.Material = "Color";
            });
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, cubeElement3D =>
            {
                // Middle 3D tie bar, raised to Z = Height / 2 to match the 2D middle bar.
                cubeElement3D.Name = "TieBar #2";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "Height / 2";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "Width";
                cubeElement3D.Height = "0.5";
                cubeElement3D.Depth = "2";
                cubeElement3D.Material = "Color";
            });
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name = "Brace #2";
                // The upper 3D brace is anchored at its lower, right-hand end (X = Width) instead
                // of at the top-left corner as in 2D.
                cubeElement3D.X = "Width";
                cubeElement3D.Y = "0";
                // Adding 0.5, the bar height, starts this brace at the top of the middle bar. With
                // the defaults, Z = 20 + 0.5 = 20.5.
                cubeElement3D.Z = "(Height / 2) + 0.5";
                cubeElement3D.XRot = "0";
                // Adding 180 points the brace back toward X = 0 from its right-hand anchor. It
                // still rises at the same atan2(Height / 2, Width) slope, so it reaches the
                // top-left corner.
                cubeElement3D.YRot = "atan2(Height / 2, Width) + 180";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "sqrt((Width * Width) + ((Height / 2) * (Height / 2)))";
                cubeElement3D.Height = "0.5";
                cubeElement3D.Depth = "2";
                cubeElement3D.Material = "Color";
            });
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, cubeElement3D =>
            {
                // Top 3D tie bar at Z = Height, matching the 2D top bar.
                cubeElement3D.Name = "TieBar #3";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "Height";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "Width";
                cubeElement3D.Height = "0.5";
                cubeElement3D.Depth = "2";
                cubeElement3D.Material = "Color";
            });

            // Returns a new definition on each call. The 2D and 3D lists are independent, so a
            // change to one view must be copied to the other by hand.
            return productDef;
        }
    }
}
