/*
 * Builds the definition of a shelf product out of string expressions: editable properties first,
 * then 3D components that refer to those properties by name, then 2D front and side drawings.
 * Every position, count, size and condition is stored as text, such as "ceiling(Width / 48)", and
 * is evaluated later, so each identifier used in a component or element must match a property name
 * defined above it. Three arrays of identical width-driven parts share one layout rule: a first
 * instance at X 24, a step of 48, and a count rounded up from Width / 48.
 */
namespace Tortatia.Products
{
    using Tortatia.MoDesigner.Products;

    internal static partial class StandardProductsFactory
    {
        /// <summary>
        /// Returns a new definition on each call, and nothing else shares its state. The property,
        /// component and element collections are filled in order through the Helper methods.
        /// </summary>
        private static ProductDef Create_GreenRak_Shelf_BoxBeam()
        {
            var product = new ProductDef
            {
                Name = "GreenRak.Shelf.BoxBeam",
                Title = null
            };

            // Width drives the beam lengths, the X of the second beam, the three array counts and
            // the side rectangle. Depth drives the second beam's Y and the mid-depth placement of
            // the arrays.
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "Width";
                p.DefaultValue = "96";
                p.Title = null;
                p.PropertyType = PropertyType.Length;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "Depth";
                p.DefaultValue = "42";
                p.Title = null;
                p.PropertyType = PropertyType.Length;
                p.Editable = true;
            });
            // IsBase is the only property given an explicit choice list, holding the two strings
            // "true" and "false" that match its default value.
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "IsBase";
                p.DefaultValue = "true";
                p.Title = "Is Base";
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
                Helper.Add<Choice>(p.ChoiceSelector, c =>
                {
                    c.Value = "true";
                    c.Description = "True";
                });
                Helper.Add<Choice>(p.ChoiceSelector, c =>
                {
                    c.Value = "false";
                    c.Description = "False";
                });
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "ShowPlant";
                p.DefaultValue = "true";
                p.Title = null;
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "ShowPots";
                p.DefaultValue = "true";
                p.Title = null;
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "ShowLights";
                p.DefaultValue = "true";
                p.Title = null;
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                // LightHeight is used twice: as the Z of the light array in 3D and as the Y of the
                // light outlines in both 2D views, so the drawings follow the model's light
                // height.
                p.Name = "LightHeight";
                p.DefaultValue = "72";
                p.Title = null;
                p.PropertyType = PropertyType.Length;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "HasLights";
                p.DefaultValue = "true";
                p.Title = "Has Lights";
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "HasPots";
                p.DefaultValue = "true";
                p.Title = null;
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
            });
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "HasMeshes";
                p.DefaultValue = "true";
                p.Title = null;
                p.PropertyType = PropertyType.Boolean;
                p.Editable = true;
            });
            // The default value carries its own quotes, so an expression evaluator reads it as a
            // string literal rather than as a number. Both beams and the meshes forward Color
            // unchanged.
            Helper.AddPropertyDef(product, p =>
            {
                p.Name = "Color";
                p.DefaultValue = "\"101.007\"";
                p.Title = "Color";
                p.PropertyType = PropertyType.String;
                p.Editable = true;
            });

            // The first beam sits at the origin with no rotation, and its length equals Width.
            Helper.AddComponent<ReferenceComponent>(product, beam =>
            {
                beam.Name = "Beam #1";
                beam.ProductName = "Dalmeto.Beam";
                beam.X = "0";
                beam.Y = "0";
                beam.Z = "0";
                beam.XRot = "0";
                beam.YRot = "0";
                beam.ZRot = "0";
                beam.Condition = "true";
                // Each reference assigns a property of the referenced product: Length and IsBase
                // are bound to this product's properties, while Depth, Height and Type are fixed
                // numbers.
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Length"; r.Value = "Width"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Depth"; r.Value = "1.5"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Height"; r.Value = "2"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Type"; r.Value = "3"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "IsBase"; r.Value = "IsBase"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Color"; r.Value = "Color"; });
            });
            // The second beam has the same properties as the first but is anchored at (Width,
            // Depth) and turned 180 degrees about Z. With Width 96 and Depth 42 it starts at (96,
            // 42) and runs back along the opposite edge.
            Helper.AddComponent<ReferenceComponent>(product, beam =>
            {
                beam.Name = "Beam #2";
                beam.ProductName = "Dalmeto.Beam";
                beam.X = "Width";
                beam.Y = "Depth";
                beam.Z = "0";
                beam.XRot = "0";
                beam.YRot = "0";
                beam.ZRot = "180";
                beam.Condition = "true";
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Length"; r.Value = "Width"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Depth"; r.Value = "1.5"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Height"; r.Value = "2"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Type"; r.Value = "3"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "IsBase"; r.Value = "IsBase"; });
                Helper.AddPropertyRef(beam.Properties, r => { r.Name = "Color"; r.Value = "Color"; });
            });

            // Places one mesh per 48-unit bay at mid-depth, only when HasMeshes is true.
            Helper.AddComponent<ArrayComponent>(product, meshes =>
            {
                meshes.Name = "Meshes";
                meshes.ProductName = "Dalmeto.Mesh";
                meshes.X = "24";
                meshes.Y = "Depth / 2";
                meshes.Z = "3";
                meshes.XRot = "0";
                meshes.YRot = "0";
                meshes.ZRot = "0";
                meshes.Condition = "HasMeshes";
                // The count rounds up, so a partial bay still gets a part. At Width 96, ceiling(2)
                // gives 2 meshes at X 24 and 72. At Width 100, ceiling(2.083) gives 3, at X 24, 72
                // and 120.
                meshes.ArrayCount = "ceiling(Width / 48)";
                meshes.OffsetX = "48";
                meshes.OffsetY = "0";
                meshes.OffsetZ = "0";
                meshes.PropertyName = null;
                Helper.AddPropertyRef(meshes.Properties, r => { r.Name = "Depth"; r.Value = "Depth"; });
                // The mesh width is fixed at 48, the same as OffsetX, so neighbouring meshes meet
                // edge to edge whatever Width is.
                Helper.AddPropertyRef(meshes.Properties, r => { r.Name = "Width"; r.Value = "48"; });
                Helper.AddPropertyRef(meshes.Properties, r => { r.Name = "Color"; r.Value = "Color"; });
            });
            // Uses the same bay layout as the meshes but at Z 8, and it always appears because its
            // condition is the literal "true". ShowPlant is passed down to each instance.
            Helper.AddComponent<ArrayComponent>(product, autopots =>
            {
                autopots.Name = "Autopots";
                autopots.ProductName = "Buyout.Autopot";
                autopots.X = "24";
                autopots.Y = "Depth / 2";
                autopots.Z = "8";
                autopots.XRot = "0";
                autopots.YRot = "0";
                autopots.ZRot = "0";
                autopots.Condition = "true";
                autopots.ArrayCount = "ceiling(Width / 48)";
                autopots.OffsetX = "48";
                autopots.OffsetY = "0";
                autopots.OffsetZ = "0";
                autopots.PropertyName = null;
                Helper.AddPropertyRef(autopots.Properties, r => { r.Name = "ShowPlant"; r.Value = "ShowPlant"; });
            });
            // The light array adds no property references, so each instance keeps its own
            // defaults. Only its height comes from LightHeight.
            Helper.AddComponent<ArrayComponent>(product, luminaire =>
            {
                luminaire.Name = "Luminaire";
                luminaire.ProductName = "Buyout.Heliospectra";
                luminaire.X = "24";
                luminaire.Y = "Depth / 2";
                luminaire.Z = "LightHeight";
                luminaire.XRot = "0";
                luminaire.YRot = "0";
                luminaire.ZRot = "0";
                luminaire.Condition = "true";
                luminaire.ArrayCount = "ceiling(Width / 48)";
                luminaire.OffsetX = "48";
                luminaire.OffsetY = "0";
                luminaire.OffsetZ = "0";
                luminaire.PropertyName = null;
            });

            // Front elements are single outlines, each shown only when its own flag is true. The
            // outline segments come from embedded resources through Helper.GetSegments.
            Helper.AddElement2D<ObjectElement2D>(product.Front.Elements, e =>
            {
                e.Name = "Autopot-Front";
                e.X = "0";
                e.Y = "3";
                e.Rotation = "0";
                e.Condition = "ShowPots";
                e.ScaleX = "1";
                e.ScaleY = "1";
                e.Segments.AddRange(Helper.GetSegments(Resource.Segments_Autopot_Front));
            });
            Helper.AddElement2D<ObjectElement2D>(product.Front.Elements, e =>
            {
                e.Name = "Heliospectra-Front";
                e.X = "0";
                e.Y = "LightHeight";
                e.Rotation = "0";
                e.Condition = "ShowLights";
                e.ScaleX = "1";
                e.ScaleY = "1";
                e.Segments.AddRange(Helper.GetSegments(Resource.Segments_Heliospectra_Front));
            });
            Helper.AddElement2D<ObjectElement2D>(product.Front.Elements, e =>
            {
                e.Name = "Mesh-Front";
                e.X = "0";
                e.Y = "1";
                e.Rotation = "0";
                e.Condition = "HasMeshes";
                // Only the mesh outline scales horizontally with the product, by Depth / 48. At
                // the default Depth of 42 this gives 0.875.
                e.ScaleX = "Depth / 48";
                e.ScaleY = "1";
                e.Segments.AddRange(Helper.GetSegments(Resource.Segments_Mesh_Front));
            });

            // The side rectangle starts at X -24 and is Width long. Because the array elements
            // start at 0 and step by 48, each one falls 24 units into its bay, which matches the X
            // 24 start of the 3D arrays. At Width 96 the rectangle spans -24 to 72, with elements
            // at 0 and 48.
            Helper.AddElement2D<RectangleElement2D>(product.Side.Elements, rectangle =>
            {
                rectangle.Name = "Rectangle";
                rectangle.X = "-24";
                rectangle.Y = "0";
                rectangle.Rotation = "0";
                rectangle.Width = "Width";
                rectangle.Height = "2";
            });
            // The count formula and step are copied from the 3D arrays, so both must change
            // together to keep the side view aligned with the model.
            Helper.AddElement2D<ArrayElement2D>(product.Side.Elements, array =>
            {
                array.Name = "Array";
                array.OffsetX = "48";
                array.OffsetY = "0";
                array.ArrayCount = "ceiling(Width / 48)";
                // Each bay repeats all three outlines, and the ShowPots, ShowLights and HasMeshes
                // conditions are applied per element inside the array.
                Helper.AddElement2D<ObjectElement2D>(array.Elements, e =>
                {
                    e.Name = "Autopot-Side";
                    e.X = "0";
                    e.Y = "3";
                    e.Rotation = "0";
                    e.Condition = "ShowPots";
                    e.ScaleX = "1";
                    e.ScaleY = "1";
                    e.Segments.AddRange(Helper.GetSegments(Resource.Segments_Autopot_Side));
                });
                Helper.AddElement2D<ObjectElement2D>(array.Elements, e =>
                {
                    e.Name = "Heliospectra-Side";
                    e.X = "0";
                    e.Y = "LightHeight";
                    e.Rotation = "0";
                    e.Condition = "ShowLights";
                    e.ScaleX = "1";
                    e.ScaleY = "1";
                    e.Segments.AddRange(Helper.GetSegments(Resource.Segments_Heliospectra_Side));
                });
                Helper.AddElement2D<ObjectElement2D>(array.Elements, e =>
                {
                    e.Name = "Mesh-Side";
                    e.X = "0";
                    e.Y = "1";
                    e.Rotation = "0";
                    e.Condition = "HasMeshes";
                    e.ScaleX = "1";
                    e.ScaleY = "1";
                    e.Segments.AddRange(Helper.GetSegments(Resource.Segments_Mesh_Side));
                });
            });

            // Returns the finished definition. Callers receive the instance built here and can
            // change it without affecting later calls.
            return product;
        }
    }
}
