/*
 * Builds a fixed set of product definitions in code and adds them to a library. AppendToLibrary
 * calls one factory method per definition and adds each returned ProductDef to
 * library.ProductDefs. The factory methods shown here fill a new ProductDef through Helper
 * callbacks with editable properties and their defaults, 3D elements and quote lines. Positions,
 * sizes, conditions, materials and part numbers are all kept as expression text that names those
 * properties. Buyout.Autopot also places copies of Objects.Plant through reference components that
 * name it as text, so those two names have to stay in step.
 */
using System;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    internal static partial class StandardProductsFactory
    {
        /// <summary>
        /// Every call builds new ProductDef instances, so calling this twice on one library adds
        /// each definition a second time, and nothing here checks for a name already in
        /// ProductDefs. The factory methods share no state, so the order of these calls only
        /// decides the order in which definitions are added.
        /// </summary>
        public static void AppendToLibrary( Library library )
        {
            library.ProductDefs.Add( Create_Buyout_Autopot() );
            library.ProductDefs.Add( Create_Buyout_Heliospectra() );
            library.ProductDefs.Add( Create_Cabinet_Drawer() );
            library.ProductDefs.Add( Create_Cabinet_Key() );
            library.ProductDefs.Add( Create_Cabinet_Leveler() );
            library.ProductDefs.Add( Create_Cabinet_LightDutyDrawer() );
            library.ProductDefs.Add( Create_Dalmeto_Beam() );
            library.ProductDefs.Add( Create_Dalmeto_Mesh() );
            library.ProductDefs.Add( Create_Dalmeto_Mesh2() );
            library.ProductDefs.Add( Create_GreenRak_BraceKit() );
            library.ProductDefs.Add( Create_GreenRak_Frame() );
            library.ProductDefs.Add( Create_GreenRak_Shelf_BoxBeam() );
            library.ProductDefs.Add( Create_GreenRak_Shelf_LightDutyBeam() );
            library.ProductDefs.Add( Create_GreenRak_Shelf_StepBeam() );
            library.ProductDefs.Add( Create_Objects_Plant() );
        }


        /// <summary>
        /// Builds a beam of the given Length, Depth and Height with a pair of thin supports at each
        /// end, and quotes one of four part numbers chosen by the Type property.
        /// </summary>
        private static ProductDef Create_Dalmeto_Beam()
        {
            // Name is the text that reference components and other definitions use to find this
            // one; Title is left null here.
            var productDef = new ProductDef { Name = "Dalmeto.Beam", Title = null };

            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Length";
                // Defaults are text. The starting Length of 48 is read by the Beam element, by
                // both right supports for their X, and by the last segment of every part number
                // below.
                propertyDef.DefaultValue = "48";
                propertyDef.Title = "Length";
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );
            
            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "2.5";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );
            
            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Height";
                propertyDef.DefaultValue = "4";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );
            
            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Type";
                // Type selects the quote line. The four conditions below compare it with the text
                // "0" to "3", so at most one of them can hold for a given value, and a value
                // outside that set matches none and quotes nothing.
                propertyDef.DefaultValue = @"0";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            } );

            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "IsBase";
                // IsBase moves the Z of all four supports between 0 and -6; the worked numbers at
                // the first support show the effect.
                propertyDef.DefaultValue = @"false";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            } );

            Helper.AddPropertyDef( productDef, propertyDef => 
            {
                propertyDef.Name = "Color";
                // The verbatim literal doubles its quotes, so the default is "Dalmeto.Orange"
                // including the quote marks, a string literal in expression terms. The Material
                // and Color expressions below name the property Color and so read this value.
                propertyDef.DefaultValue = @"""Dalmeto.Orange""";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            } );
             
            // The main bar starts at the origin with no rotation, and its Width comes from Length.
            // With the default Length of 48 it spans X 0 to 48. Every dimension here is the name
            // of a property rather than a number, so edits to the properties resize it.
            Helper.AddElement3D<CubeElement3D>( productDef.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name   = "Beam";
                cubeElement3D.X      = "0";
                cubeElement3D.Y      = "0";
                cubeElement3D.Z      = "0";
                cubeElement3D.XRot   = "0";
                cubeElement3D.YRot   = "0";
                cubeElement3D.ZRot   = "0";
                // Length fills the element's Width and Height fills its Height. The property names
                // and the element's size names do not line up one to one, so renaming must follow
                // these strings, not the element fields.
                cubeElement3D.Width  = "Length";
                cubeElement3D.Height = "Height";
                cubeElement3D.Depth  = "Depth";
                cubeElement3D.Material = "Color";
            } );
            
            // Each end gets two supports that each have one zero dimension. #1 has Depth 0 and #2
            // has Width 0, so each is a flat panel. Here #1 starts 1.25 left of the beam, at X
            // -1.25, and with Width 1.25 reaches X 0, where #2 stands.
            Helper.AddElement3D<CubeElement3D>( productDef.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name   = "Left Support #1";
                cubeElement3D.X      = "-1.25";
                cubeElement3D.Y      = "0";
                // Worked numbers with the default Height of 4: a support is 6 + 4 = 10 tall. With
                // IsBase false it starts at -6 and reaches -6 + 10 = 4, the same value as the
                // beam's Height. With IsBase true it starts at 0 and reaches 10.
                cubeElement3D.Z      = "IsBase ? 0 : -6";
                cubeElement3D.XRot   = "0";
                cubeElement3D.YRot   = "0";
                cubeElement3D.ZRot   = "0";
                cubeElement3D.Width  = "1.25";
                // Height is an expression that adds to the property, so a taller beam gets equally
                // longer supports. The 6 extra always stays the same whatever Height is.
                cubeElement3D.Height = "6 + Height";
                cubeElement3D.Depth  = "0";
                cubeElement3D.Material = "Color";
            } );
             
            Helper.AddElement3D<CubeElement3D>( productDef.ThreeD.Elements, cubeElement3D =>
            {
                cubeElement3D.Name     = "Left Support #2";
                cubeElement3D.X        = "0";
                cubeElement3D.Y        = "0";
                cubeElement3D.Z        = "IsBase ? 0 : -6";
                cubeElement3D.XRot     = "0";
                cubeElement3D.YRot     = "0";
                cubeElement3D.ZRot     = "0";
                // Width 0 with Depth 2 makes this the panel at right angles to Left Support #1,
                // placed at X 0 where the beam begins.
                cubeElement3D.Width    = "0";
                cubeElement3D.Height   = "6 + Height";
                cubeElement3D.Depth    = "2";
                cubeElement3D.Material = "Color";
            } );
            
             
             Helper.AddElement3D<CubeElement3D>( productDef.ThreeD.Elements, cubeElement3D =>
             {
                 cubeElement3D.Name     = "Right Support #1";
                 // The right pair takes its X from Length so it moves with the beam's far end.
                 // With Length 48 this panel runs from X 48 to 49.25, mirroring the left panel
                 // that runs from -1.25 to 0.
                 cubeElement3D.X        = "Length";
                 cubeElement3D.Y        = "0";
                 cubeElement3D.Z        = "IsBase ? 0 : -6";
                 cubeElement3D.XRot     = "0";
                 cubeElement3D.YRot     = "0";
                 cubeElement3D.ZRot     = "0";
                 cubeElement3D.Width    = "1.25";
                 cubeElement3D.Height   = "6 + Height";
                 cubeElement3D.Depth    = "0";
                 cubeElement3D.Material = "Color";
             } );
             
             // Same place as Right Support #1 but with Width 0 and Depth 2; it is the second panel
             // of the right-hand pair.
             Helper.AddElement3D<CubeElement3D>( productDef.ThreeD.Elements, cubeElement3D =>
             {
                 cubeElement3D.Name     = "Right Support #2";
                 cubeElement3D.X        = "Length";
                 cubeElement3D.Y        = "0";
                 cubeElement3D.Z        = "IsBase ? 0 : -6";
                 cubeElement3D.XRot     = "0";
                 cubeElement3D.YRot     = "0";
                 cubeElement3D.ZRot     = "0";
                 cubeElement3D.Width    = "0";
                 cubeElement3D.Height   = "6 + Height";
                 cubeElement3D.Depth    = "2";
                 cubeElement3D.Material = "Color";
             } );
            
            // The four quote lines share Color, Quantity and the Depth, Height and Length
            // placeholders. They differ only in the part number's prefix or suffix and in the Type
            // value that enables them.
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name     = "Box Beam";
                quoteLineRef.Color    = "Color";
                // Each {Property:Format} placeholder in the part number is filled from the named
                // property with the given format name. Renaming a property therefore also means
                // changing these braces, or the placeholder no longer matches.
                quoteLineRef.Product  = "CW.BB{Depth:HALF}{Height:HALF}.{Length:0000_8TH}";
                quoteLineRef.Quantity = "1";
                // The escaped quotes inside the C# string make the comparison value the string
                // literal "0" in the expression.
                quoteLineRef.Condition = "Type == \"0\"";
            } );
            
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name     = "Step Beam";
                quoteLineRef.Color    = "Color";
                quoteLineRef.Product  = "CW.OSB{Depth:HALF}{Height:HALF}.{Length:0000_8TH}";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Type == \"1\"";
            } );
            
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name     = "Box Beam (CB)";
                quoteLineRef.Color    = "Color";
                quoteLineRef.Product  = "CW.CB{Depth:HALF}{Height:HALF}.{Length:0000_8TH}";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Type == \"2\"";
            } );
            
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name     = "Box Beam (-LA)";
                quoteLineRef.Color    = "Color";
                // Same template as the Box Beam line with -LA appended after the Length segment,
                // and enabled by Type "3" instead of "0".
                quoteLineRef.Product  = "CW.BB{Depth:HALF}{Height:HALF}.{Length:0000_8TH}-LA";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Type == \"3\"";
            } );

            return productDef;
        }

        /// <summary>
        /// Builds a definition with no properties of its own: one mesh element drawn when
        /// ShowLights holds and one quote line counted when HasLights holds. Drawing and quoting
        /// are therefore switched by two separate names.
        /// </summary>
        private static ProductDef Create_Buyout_Heliospectra()
        {
            var productDef = new ProductDef { Name = "Buyout.Heliospectra", Title = null };
            
            Helper.AddElement3D<ObjectElement3D>( productDef.ThreeD.Elements, objectElement3D =>
            {
                objectElement3D.Name = "Luminaire";
                objectElement3D.Condition = "ShowLights";
                objectElement3D.X = "0";
                objectElement3D.Y = "0";
                // The mesh sits 6.25 below the origin and is turned 90 about X. All three scale
                // factors are 1, so it is drawn at the mesh resource's own size.
                objectElement3D.Z = "-6.25";
                objectElement3D.XRot = "90";
                objectElement3D.YRot = "0";
                objectElement3D.ZRot = "0";
                objectElement3D.XScale = "1";
                objectElement3D.YScale = "1";
                objectElement3D.ZScale = "1";
                // The escaped quotes make the material a fixed string literal rather than a
                // property name, so no property of an instance can change it.
                objectElement3D.Material = "\"Heliospectra.White\"";
                // The meshes come from the Resource.Meshes_Luminaire resource through
                // Helper.GetMeshes and are appended to this element's Meshes.
                objectElement3D.Meshes.AddRange( Helper.GetMeshes( Resource.Meshes_Luminaire ) );
            } );

            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name      = "Heliospectra";
                // A null Color gives this quote line no color expression, unlike the Dalmeto
                // lines, which pass the Color property.
                quoteLineRef.Color     = null;
                // The part number is fixed text with no placeholders, so every quoted luminaire
                // gets the same number and a Quantity of 1.
                quoteLineRef.Product   = "D37.740.001";
                quoteLineRef.Quantity  = "1";
                quoteLineRef.Condition = "HasLights";
            } );
            return productDef;
        }

        /// <summary>
        /// Builds a deck definition: one mesh scaled by Width and Depth so that 48 on either gives
        /// a factor of 1, and one quote line whose part number is filled from Depth only.
        /// </summary>
        private static ProductDef Create_Dalmeto_Mesh()
        {
            var productDef = new ProductDef { Name = "Dalmeto.Mesh", Title = null };

            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Width";
                // The default of 48 for Width equals the divisor in XScale below, so a fresh
                // instance draws the mesh unscaled along X.
                propertyDef.DefaultValue = "48";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );
            
            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "42";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );

            Helper.AddPropertyDef( productDef, propertyDef => 
            {
                propertyDef.Name = "Color";
                // As with the beam's Color, the doubled quotes make the default a quoted string
                // literal, here "101.006", which Material and the quote line read through the name
                // Color.
                propertyDef.DefaultValue = @"""101.006""";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            } );
            
            Helper.AddElement3D<ObjectElement3D>( productDef.ThreeD.Elements, objectElement3D =>
            {
                objectElement3D.Name = "Mesh";
                // A Condition of "true" draws this element for every instance, whatever the
                // property values.
                objectElement3D.Condition = "true";
                objectElement3D.X = "0";
                objectElement3D.Y = "0";
                objectElement3D.Z = "0";
                objectElement3D.XRot = "90";
                objectElement3D.YRot = "0";
                objectElement3D.ZRot = "0";
                objectElement3D.XScale = "Width / 48";
                objectElement3D.YScale = "1";
                // Depth sets the Z scale the same way: the default Depth of 42 gives 42 / 48 =
                // 0.875. YScale stays 1, so the mesh's thickness never changes with the
                // properties.
                objectElement3D.ZScale = "Depth / 48";
                objectElement3D.Material = "Color";
                objectElement3D.Meshes.AddRange( Helper.GetMeshes( Resource.Meshes_Mesh ) );
            } );
            
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name      = "Mesh";
                quoteLineRef.Color     = "Color";
                // Only Depth is a placeholder; the last segment is fixed. Two decks that differ
                // only in Width therefore produce the same part number.
                quoteLineRef.Product   = "PW.BBG.{Depth:8TH}.454";
                quoteLineRef.Quantity  = "1";
                quoteLineRef.Condition = "true";
            } );
            
            return productDef;
        }
        
        

        /// <summary>
        /// A second wire deck definition that shares its mesh and scaling with Dalmeto.Mesh.
        /// </summary>
        private static ProductDef Create_Dalmeto_Mesh2()
        {
            // Defaults match Dalmeto.Mesh exactly, Width 48, Depth 42 and the same Color, so fresh
            // instances of the two definitions draw alike.
            var productDef = new ProductDef { Name = "Dalmeto.Mesh2", Title = null };

            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Width";
                propertyDef.DefaultValue = "48";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );
            
            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "42";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Inches;
                propertyDef.Editable = true;
            } );

            Helper.AddPropertyDef( productDef, propertyDef => 
            {
                propertyDef.Name = "Color";
                propertyDef.DefaultValue = @"""101.006""";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            } );
            
            Helper.AddElement3D<ObjectElement3D>( productDef.ThreeD.Elements, objectElement3D =>
            {
                objectElement3D.Name = "Mesh";
                objectElement3D.Condition = "true";
                objectElement3D.X = "0";
                objectElement3D.Y = "0";
                objectElement3D.Z = "0";
                objectElement3D.XRot = "90";
                objectElement3D.YRot = "0";
                objectElement3D.ZRot = "0";
                // This uses the same 48-based scaling as Dalmeto.Mesh. For example, Width 36
                // gives an XScale of 0.75.
                objectElement3D.XScale = "Width / 48";
                objectElement3D.YScale = "1";
                objectElement3D.ZScale = "Depth / 48";
                objectElement3D.Material = "Color";
                objectElement3D.Meshes.AddRange( Helper.GetMeshes( Resource.Meshes_Mesh ) );
            } );
            
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name      = "Mesh";
                quoteLineRef.Color     = "Color";
                // This differs from Dalmeto.Mesh only in this part number, where the second
                // segment comes from Width rather than a fixed value. The geometry and properties
                // of the two definitions are identical.
                quoteLineRef.Product   = "PW.BBG.{Depth:8TH}.{Width:8TH}";
                quoteLineRef.Quantity  = "1";
                quoteLineRef.Condition = "true";
            } );
            
            return productDef;
        }
        
        /// <summary>
        /// Builds a pot definition that can also show nine copies of Objects.Plant on a 3 by 3
        /// grid. The pot is drawn under ShowPots and quoted under HasPots, and the plants are drawn
        /// under this definition's own ShowPlant property.
        /// </summary>
        private static ProductDef Create_Buyout_Autopot()
        {
            var productDef = new ProductDef { Name = "Buyout.Autopot", Title = null };

            // ShowPlant defaults to false, so a new instance shows no plants until the property is
            // set to true.
            Helper.AddPropertyDef( productDef, propertyDef =>
            {
                propertyDef.Name = "ShowPlant";
                propertyDef.DefaultValue = "false";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            } );

            // Each reference component places a copy of the product named by ProductName at the
            // given offset. "Objects.Plant" must equal the Name set in Create_Objects_Plant, or
            // the reference no longer names that definition.
            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #1";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "0";
                referenceComponent.Y           = "0";
                // All nine plants sit at Z 10, and X and Y each take -13, 0 or 13. That gives a 3
                // by 3 grid spaced 13 apart, with Plan #1 at the centre.
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                // All nine components test this same condition, so the plants appear or disappear
                // together.
                referenceComponent.Condition   = "ShowPlant";
            } );

            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #2";
                referenceComponent.ProductName = "Objects.Plant";
                // Plan #2 and Plan #3 complete the middle row at X 13 and -13. Plan #4 to #6 form
                // the row at Y 13, and #7 to #9 the row at Y -13.
                referenceComponent.X           = "13";
                referenceComponent.Y           = "0";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );

            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #3";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "-13";
                referenceComponent.Y           = "0";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );

            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #4";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "0";
                referenceComponent.Y           = "13";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );
            
            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #5";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "13";
                referenceComponent.Y           = "13";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );
            
            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #6";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "-13";
                referenceComponent.Y           = "13";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );
            
            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #7";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "0";
                referenceComponent.Y           = "-13";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );
            
            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #8";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "13";
                referenceComponent.Y           = "-13";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );
            
            Helper.AddComponent<ReferenceComponent>( productDef, referenceComponent =>
            {
                referenceComponent.Name        = "Plan #9";
                referenceComponent.ProductName = "Objects.Plant";
                referenceComponent.X           = "-13";
                referenceComponent.Y           = "-13";
                referenceComponent.Z           = "10";
                referenceComponent.XRot        = "0";
                referenceComponent.YRot        = "0";
                referenceComponent.ZRot        = "0";
                
                referenceComponent.Condition   = "ShowPlant";
            } );
            
            
            // The pot is an object element drawn directly, not a reference component. It is raised
            // 1 above the origin and turned 90 about both Y and Z, with unit scale.
            Helper.AddElement3D<ObjectElement3D>( productDef.ThreeD.Elements, objectElement3D =>
            {
                objectElement3D.Name = "Autopot";
                // The pot is drawn when ShowPots holds, while the quote line below depends on
                // HasPots, so showing and quoting are controlled apart.
                objectElement3D.Condition = "ShowPots";
                objectElement3D.X = "0";
                objectElement3D.Y = "0";
                objectElement3D.Z = "1";
                objectElement3D.XRot = "0";
                objectElement3D.YRot = "90";
                objectElement3D.ZRot = "90";
                objectElement3D.XScale = "1";
                objectElement3D.YScale = "1";
                objectElement3D.ZScale = "1";
                // The material is the fixed literal "Autopot.Pot", not a property, so instances
                // cannot recolor the pot.
                objectElement3D.Material = "\"Autopot.Pot\"";
                objectElement3D.Meshes.AddRange( Helper.GetMeshes( Resource.Meshes_Autopot ) );
            } );
            
            Helper.AddQuoteLineRef( productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name      = "Autopot";
                quoteLineRef.Color     = null;
                // A fixed part number with Quantity 1 adds one identical line per quoted instance.
                // The nine plants add no quote lines, since Objects.Plant defines none.
                quoteLineRef.Product   = "AUTO9XL";
                quoteLineRef.Quantity  = "1";
                quoteLineRef.Condition = "HasPots";
            } );
            
            return productDef;
        }

        /// <summary>
        /// Builds a definition with a single always-drawn mesh and no properties or quote lines;
        /// Buyout.Autopot places it by name through its reference components.
        /// </summary>
        private static ProductDef Create_Objects_Plant()
        {
            var productDef = new ProductDef { Name = "Objects.Plant", Title = null };
            
            Helper.AddElement3D<ObjectElement3D>( productDef.ThreeD.Elements, objectElement3D =>
            {
                objectElement3D.Name = "Cannabis";
                objectElement3D.Condition = "true";
                // These offsets belong to the element inside Objects.Plant, so each placed copy
                // carries them in addition to the X, Y and Z that its reference component in
                // Buyout.Autopot supplies.
                objectElement3D.X = "-240";
                objectElement3D.Y = "-68";
                objectElement3D.Z = "21";
                objectElement3D.XRot = "0";
                objectElement3D.YRot = "0";
                objectElement3D.ZRot = "0";
                // One factor on all three axes keeps the mesh's proportions. For example, a part
                // 1000 units across in the resource is drawn 1000 × 0.012 = 12 across.
                objectElement3D.XScale = "0.012";
                objectElement3D.YScale = "0.012";
                objectElement3D.ZScale = "0.012";
                // The material is a fixed literal, so every plant copy uses the same material
                // regardless of the placing product.
                objectElement3D.Material = "\"Generic.Green\"";
                objectElement3D.Meshes.AddRange( Helper.GetMeshes( Resource.Meshes_Cannabis ) );
            } );

            return productDef;
        }
    }
}
