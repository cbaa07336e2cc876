/*
 * Builds the wheel-base product definitions and adds them to a Library: a wheel, the parts and
 * system of a half base on wheels, opened and closed bases, and a configurable unit and system
 * that use them. Each Create_ builder makes one fresh ProductDef and gives it property
 * definitions, components that point at other products by name, 2D view elements, 3D elements and
 * quote lines, then returns it. Sizes are expression strings over the product's own properties, so
 * a child's size follows its parent through SetProperty or PropertyRef. AppendToLibrary is the
 * entry point and calls each builder exactly once.
 */
using System;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    /// <summary>
    /// Holds no fields; each builder touches only the ProductDef it creates, so one product can be
    /// changed on its own as long as every name string that other builders use to refer to it stays
    /// the same.
    /// </summary>
    internal static class WheelBaseProductFactory
    {
        /// <summary>
        /// The order of these definitions is the order they are added to the library; products
        /// reference each other by name, not by position.
        /// </summary>
        public static void AppendToLibrary(Library library)
        {
            // The wheel is the shared leaf product: the closed-base base, the half, the opened
            // base, the closed base and their 2D views all point at the name WheelBase.Wheel, so
            // renaming it means changing every ProductName that uses it.
            library.ProductDefs.Add(Create_WheelBase_Wheel());
            library.ProductDefs.Add(Create_WheelBase_ClosedBase_System());
            library.ProductDefs.Add(Create_WheelBase_ClosedBase_Unit());
            library.ProductDefs.Add(Create_WheelBase_ClosedBase_Base());
            library.ProductDefs.Add(Create_WheelBase_ClosedBase_Gusset());
            library.ProductDefs.Add(Create_WheelBase_ClosedBase_Shelving());
            library.ProductDefs.Add(Create_WheelBase_ClosedBase_Half());
            library.ProductDefs.Add(Create_WheelBase_Base_Opened());
            library.ProductDefs.Add(Create_WheelBase_Base_Closed());
            library.ProductDefs.Add(Create_WheelBase_Unit());
            library.ProductDefs.Add(Create_WheelBase_System());
        }

        /// <summary>
        /// Builds the wheel with no properties at all, so nothing about it scales with the product
        /// that places it; its front and side outlines come from stored segment resources and its
        /// 3D shape from a stored mesh resource.
        /// </summary>
        private static ProductDef Create_WheelBase_Wheel()
        {
            ProductDef productDef = new ProductDef();
            productDef.Name = "WheelBase.Wheel";
            Helper.AddDrawing(productDef.Front, "Wheel", Resource.Segments_Roue_Front);
            Helper.AddDrawing(productDef.Side, "Wheel", Resource.Segments_Roue_Side);
            // The calls nest: AddMesh adds the mesh to the 3D view, and its return value is handed
            // to SetRotation and then to SetMaterial, so the rotation of 180 about X and the
            // material code "104.006" both apply to that same mesh. Read from the inside out to
            // see the order in which they run.
            Helper.SetMaterial(
                Helper.SetRotation(
                    Helper.AddMesh(productDef.ThreeD,
                    "Wheel",
                    Resource.Meshes_Wheel),
                "180", "0", "0"),
            "104.006"
            );
            return productDef;
        }

        /// <summary>
        /// Builds one closed-base unit: a base, shelving lifted onto it, a gusset at each end and a
        /// section. Length, Depth and Color are passed down by name, so changing them on the unit
        /// resizes and recolors the parts together. Here Depth is the depth of one face, not the
        /// full width.
        /// </summary>
        private static ProductDef Create_WheelBase_ClosedBase_Unit()
        {
            ProductDef productDef = new ProductDef();
            productDef.Name = "WheelBase.ClosedBase.Unit";
            // With the defaults of 36 long and 8 deep per face, the full width between the two
            // faces is 8 * 2 + 2 = 18. That is the width the gussets are given below, and the
            // width the base uses for its second demi base.
            productDef.AddPropertyDef<int>("Length", 36);
            productDef.AddPropertyDef<int>("Depth", 8);
            productDef.AddPropertyDef<int>("Height", 60);
            productDef.AddPropertyDef<string>("Color", "100.003");

            // Each AddComponent call takes a delegate that fills in the new component: its Name,
            // the ProductName it points to, and then its location, rotation and property
            // expressions.
            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent component)
            {
                component.Name = "Base";
                component.ProductName = "WheelBase.ClosedBase.Base";

                // SetProperty pairs a child property name (the first string) with an expression
                // over this unit's properties (the second string). Here all three pass through
                // unchanged, so the base always has the unit's Length, Depth and Color.
                Helper.SetProperty(component, "Length", "Length");
                Helper.SetProperty(component, "Depth", "Depth");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Shelving";
                component.ProductName = "WheelBase.ClosedBase.Shelving";

                // The shelving starts at X = Depth, one face in, and sits 3.5 up on the base.
                Helper.SetLocation(component, "Depth", "0", "3.5");
                // The shelving gets Height and Length only. It takes no Color from the unit
                // because the shelving builder sets its color as a literal.
                Helper.SetProperty(component, "Height", "Height");
                Helper.SetProperty(component, "Length", "Length");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Gusset #1";
                component.ProductName = "WheelBase.ClosedBase.Gusset";

                // The first gusset stays at Y = 0, the near end, and is raised by 2.855. It has
                // the same 90 turn about X as Gusset #2, so both plates face the same way.
                Helper.SetLocation(component, "0", "0", "2.855");
                Helper.SetRotation(component, "90", "0", "0");
                // The gusset spans the full base width, both faces plus the 2" gap: 8 * 2 + 2 = 18
                // with the default Depth.
                Helper.SetProperty(component, "Depth", "(Depth * 2) + 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Gusset #2";
                component.ProductName = "WheelBase.ClosedBase.Gusset";

                // The second gusset sits at the far end of the unit, Length along Y, so the pair
                // caps both ends.
                Helper.SetLocation(component, "0", "Length", "2.855");
                Helper.SetRotation(component, "90", "0", "0");
                // Both gussets use the same width expression, so the two ends always match. With a
                // Depth of 9 each gusset becomes 9 * 2 + 2 = 20 wide.
                Helper.SetProperty(component, "Depth", "(Depth * 2) + 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                // The section is a separate library product that this unit only references. Its
                // Width takes the unit's Length, so a 24 long unit gives a 24 wide section. The
                // section calls this value Width where the other parts call it Length.
                component.Name = "Section";
                component.ProductName = "MoDraw.Section";

                Helper.SetProperty(component, "Width", "Length");
                Helper.SetProperty(component, "Depth", "Depth");
                // Height is fixed at 76 here and does not follow the unit's Height property;
                // shelving, color, shelf type and tiers are also fixed literals.
                Helper.SetProperty(component, "Height", "76");
                // String values inside property expressions are written with escaped quotes, so
                // the expression text itself contains the quotes and reads as a string literal
                // rather than as the name of a property.
                Helper.SetProperty(component, "Shelving", "\"Galrotor\"");
                // Booleans and numbers are written as bare expression text, such as true and 5,
                // with no quotes around them.
                Helper.SetProperty(component, "IsMobile", "true");
                Helper.SetProperty(component, "IsDoubleFace", "true");
                Helper.SetProperty(component, "Color", "\"100.003\"");
                Helper.SetProperty(component, "ShelfType", "\"LS36A\"");
                Helper.SetProperty(component, "Tiers", "5");
            });

            // Front and side views are marked custom, which turns off the built-in 2D drawing for
            // this unit.
            productDef.Front.IsCustom = true;
            productDef.Side.IsCustom = true;
            return productDef;
        }
        /// <summary>
        /// Builds the wheeled base under one closed-base unit from two demi bases set back to back,
        /// plus its own front and side drawings and one quote line. Its Depth is one face's depth,
        /// and the base spans Depth * 2 + 2 across, the same width the unit gives its gussets.
        /// </summary>
        private static ProductDef Create_WheelBase_ClosedBase_Base()
        {
            ProductDef productDef = new ProductDef { Name = "WheelBase.ClosedBase.Base" };
            productDef.AddPropertyDef<int>("Length", 36);
            productDef.AddPropertyDef<int>("Depth", 8);
            productDef.AddPropertyDef<string>("Color", "100.003");

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Demi Base #1";
                component.ProductName = "WheelBase.ClosedBase.DemiBase";

                // The first demi base has no location or rotation set, so it sits at the origin
                // and covers the near side. The second one mirrors it from the far corner.
                Helper.SetProperty(component, "Length", "Length");
                Helper.SetProperty(component, "Depth", "Depth");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Demi Base #2";
                component.ProductName = "WheelBase.ClosedBase.DemiBase";

                // The second demi base is turned 180° about Z and placed at the far corner. X =
                // Depth * 2 + 2 is the full base width, e.g. 8 * 2 + 2 = 18.
                Helper.SetLocation(component, "Depth * 2 + 2", "Length", "0");
                Helper.SetRotation(component, "0", "0", "180");

                Helper.SetProperty(component, "Length", "Length");
                Helper.SetProperty(component, "Depth", "Depth");
                Helper.SetProperty(component, "Color", "Color");
            });

            // With both views custom, the two groups added below supply the whole front and side
            // drawing. This builder adds no 3D elements of its own.
            productDef.Front.IsCustom = true;
            productDef.Side.IsCustom = true;

            // AddElement2D follows the same pattern as AddComponent: the delegate fills in a new
            // element of the given type in the list passed in. Nested calls place children in a
            // group's Elements, so moving this group's X or Y moves both wheels and the base
            // rectangle together.
            Helper.AddElement2D<GroupElement2D>(productDef.Front.Elements, delegate(GroupElement2D groupGroupElement2D)
            {
                groupGroupElement2D.Name = "Group";
                groupGroupElement2D.X = "0";
                groupGroupElement2D.Y = "6.125";

                Helper.AddElement2D<ProductViewElement2D>(groupGroupElement2D.Elements, delegate (ProductViewElement2D productViewElement2D)
                {
                    productViewElement2D.Name = "LeftWheel";
                    // The left wheel is drawn 4 in from the near side and at the group's baseline,
                    // Y = 0.
                    productViewElement2D.X = "4";
                    productViewElement2D.Y = "0";
                    productViewElement2D.View = "Front";
                    productViewElement2D.ProductName = "WheelBase.Wheel";
                });

                Helper.AddElement2D<ProductViewElement2D>(groupGroupElement2D.Elements, delegate (ProductViewElement2D productViewElement2D)
                {
                    productViewElement2D.Name = "RightWheel";
                    // The right wheel is the full width less 4, mirroring the left wheel. Depth 8
                    // gives (8 * 2 + 2) - 4 = 14, and Depth 9 gives 20 - 4 = 16.
                    productViewElement2D.X = "(Depth * 2 + 2) - 4";
                    productViewElement2D.Y = "0";
                    productViewElement2D.View = "Front";
                    productViewElement2D.ProductName = "WheelBase.Wheel";
                });

                Helper.AddElement2D<RectangleElement2D>(groupGroupElement2D.Elements, delegate (RectangleElement2D rectangleElement2D)
                {
                    rectangleElement2D.Name = "Base";
                    // In the front view the base rectangle runs across the full width between both
                    // faces. The side view below uses Length for the same 0.875 high strip.
                    rectangleElement2D.Width = "Depth * 2 + 2";
                    rectangleElement2D.Height = "0.875";
                });
            });

            // The side view repeats the front group at the same 6.125 lift. It measures along the
            // base's Length instead of across its width and shows the wheels in their Side view.
            Helper.AddElement2D<GroupElement2D>(productDef.Side.Elements, delegate(GroupElement2D groupGroupElement2D)
            {
                groupGroupElement2D.Name = "Group";
                groupGroupElement2D.X = "0";
                groupGroupElement2D.Y = "6.125";

                Helper.AddElement2D<ProductViewElement2D>(groupGroupElement2D.Elements, delegate (ProductViewElement2D productViewElement2D)
                {
                    productViewElement2D.Name = "LeftWheel";
                    productViewElement2D.X = "4";
                    productViewElement2D.Y = "0";
                    productViewElement2D.View = "Side";
                    productViewElement2D.ProductName = "WheelBase.Wheel";
                });

                Helper.AddElement2D<ProductViewElement2D>(groupGroupElement2D.Elements, delegate (ProductViewElement2D productViewElement2D)
                {
                    productViewElement2D.Name = "RightWheel";
                    // In the side view the wheels are 4 from each end of the Length, so a 36 long
                    // base has them at X = 4 and X = 32.
                    productViewElement2D.X = "Length - 4";
                    productViewElement2D.Y = "0";
                    productViewElement2D.View = "Side";
                    productViewElement2D.ProductName = "WheelBase.Wheel";
                });

                Helper.AddElement2D<RectangleElement2D>(groupGroupElement2D.Elements, delegate (RectangleElement2D rectangleElement2D)
                {
                    rectangleElement2D.Name = "Base";
                    rectangleElement2D.X = "0";
                    rectangleElement2D.Y = "0";
                    rectangleElement2D.Rotation = "0";
                    rectangleElement2D.Width = "Length";
                    rectangleElement2D.Height = "0.875";
                });
            });

            // One quote line is added per base. Condition "true" sets no condition on it, and
            // Quantity "1" counts a single base for each instance of this product.
            Helper.AddQuoteLineRef(productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "Closed Base";
                // Color is null on this line, while the gusset's line passes the Color property,
                // so the base line carries no color.
                quoteLineRef.Color = null;
                // The product code holds the length and the full width (Depth * 2 + 2) in eighths.
                // The default Depth of 8 gives a width of 18.
                quoteLineRef.Product = "AF.020.{Length:8TH}.{Depth*2+2:8TH}.01";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "true";
            });

            return productDef;
        }

        /// <summary>
        /// Builds the end gusset as a very thin closed plate extruded from a six-point outline, and
        /// adds one quote line sized by its Depth. The plate's outline, its extrusion and its quote
        /// line all read the same Depth property.
        /// </summary>
        private static ProductDef Create_WheelBase_ClosedBase_Gusset()
        {
            ProductDef productDef = new ProductDef{ Name = "WheelBase.ClosedBase.Gusset" };
            // The default of 24 applies only when no parent sets Depth. Both gussets in the
            // closed-base unit always pass (Depth * 2) + 2, which is 18 with the unit's defaults.
            productDef.AddPropertyDef<int>("Depth", 24);
            productDef.AddPropertyDef<string>("Color", "100.003");

            Helper.AddElement3D<ExtrusionElement3D>(productDef.ThreeD.Elements, delegate (ExtrusionElement3D extrusionElement3D)
            {
                extrusionElement3D.Name = "Gusset";
                // The extrusion is only 0.01 thick, so the gusset is drawn as a flat plate.
                extrusionElement3D.Extrusion = "0.01";
                extrusionElement3D.Material = "Color";
                // Closed joins the last path point back to the first, so the outline runs from (0,
                // 4.5) back to (0, 0) without a seventh point. The open profile in the half base
                // sets this to false instead.
                extrusionElement3D.Closed = true;

                // The points go around the outline in order: the two bottom corners, up the right
                // edge to 4.5, in to the narrow top at 32, and down the left side to 4.5.
                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, delegate(PointPath2D pointPath2D)
                {
                    pointPath2D.X = "0";
                    pointPath2D.Y = "0";
                    // IsRelative is false on every point, so each X and Y is a position within the
                    // outline, not an offset from the point before it.
                    pointPath2D.IsRelative = false;
                });

                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, delegate(PointPath2D pointPath2D)
                {
                    pointPath2D.X = "Depth";
                    pointPath2D.Y = "0";
                    pointPath2D.IsRelative = false;
                });

                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, delegate(PointPath2D pointPath2D)
                {
                    pointPath2D.X = "Depth";
                    pointPath2D.Y = "4.5";
                    pointPath2D.IsRelative = false;
                });

                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, delegate(PointPath2D pointPath2D)
                {
                    // The top of the gusset narrows to a 2"-wide tab centred on Depth / 2, at a
                    // height of 32.
                    pointPath2D.X = "(Depth / 2) + 1";
                    pointPath2D.Y = "32";
                    pointPath2D.IsRelative = false;
                });

                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, delegate(PointPath2D pointPath2D)
                {
                    // The top is narrower than the base and has a fixed width of 2. With the
                    // default Depth 24 it runs from X = 13 back to X = 11; with the unit's 18 wide
                    // gusset it runs from 10 to 8.
                    pointPath2D.X = "(Depth / 2) - 1";
                    pointPath2D.Y = "32";
                    pointPath2D.IsRelative = false;
                });

                Helper.AddPath2D<PointPath2D>(extrusionElement3D.Path, delegate(PointPath2D pointPath2D)
                {
                    pointPath2D.X = "0";
                    pointPath2D.Y = "4.5";
                    pointPath2D.IsRelative = false;
                });
            });

            Helper.AddQuoteLineRef(productDef.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "Gusset";
                // The Color is passed as an expression, so the quote line takes the gusset's
                // current Color, which the unit sets from its own.
                quoteLineRef.Color = "Color";
                // The gusset product code holds its Depth in eighths, so a gusset depth that
                // changes also changes the quoted part.
                quoteLineRef.Product = "AF.430.{Depth:8TH}.01";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "true";
            });

            return productDef;
        }

        /// <summary>
        /// Builds a thin wrapper that forwards Length and Height to a separate shelving product in
        /// the library and gives it a fixed color.
        /// </summary>
        private static ProductDef Create_WheelBase_ClosedBase_Shelving()
        {
            ProductDef productDef = new ProductDef{ Name = "WheelBase.ClosedBase.Shelving" };
            productDef.AddPropertyDef<int>("Height", 60);
            productDef.AddPropertyDef<int>("Length", 36);
            productDef.AddPropertyDef<int>("Depth", 10);

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Galrotor";
                component.ProductName = "MoDraw.Galrotor.Shelving";
                Helper.SetProperty(component, "Length", "Length");
                Helper.SetProperty(component, "Height", "Height");
                // The color is a quoted string literal and not a property reference, so the value
                // stays the same whatever the caller passes.
                Helper.SetProperty(component, "Color", "\"100.003\"");
            });
            
            return productDef;
        }

        /// <summary>
        /// Builds one half of a closed base: two wheels under a body made from an open extruded
        /// profile that is capped by two thin end faces, plus custom front and side drawings. Its
        /// Depth is one face's depth, as Create_WheelBase_Base_Closed passes it.
        /// </summary>
        private static ProductDef Create_WheelBase_ClosedBase_Half()
        {
            ProductDef productDef = new ProductDef { Name = "WheelBase.ClosedBase.Half" };
            productDef.AddPropertyDef<int>("Length", 36);
            productDef.AddPropertyDef<int>("Depth", 8);
            productDef.AddPropertyDef<string>("Color", "100.003");

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                // Both wheels sit 4 in from the inside edge on X and at Z 6.2, so they line up
                // across the half.
                component.Name = "Roue #1";
                component.ProductName = "WheelBase.Wheel";
                // The first wheel is turned 180° about Z, and the second is not, so the two are
                // mirrored along the length.
                Helper.SetLocation(component, "4", "4.25", "6.2");
                Helper.SetRotation(component, "0", "0", "180");
            });
            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Roue #2";
                component.ProductName = "WheelBase.Wheel";
                // The second wheel is 4.25 from the far end. With Length 36 that is Y = 31.75,
                // while the first wheel stays at Y = 4.25.
                Helper.SetLocation(component, "4", "Length - 4.25", "6.2");
            });

            productDef.Front.IsCustom = true;
            productDef.Side.IsCustom = true;

            // The Components element is set to the Front view and is added before the rectangle
            // and the polyline. It is the only front element here that refers to this product's
            // components; the other two are drawn from literal sizes.
            Helper.AddElement2D<ComponentsElement2D>(productDef.Front.Elements, delegate (ComponentsElement2D element2D)
            {
                element2D.Name = "Components";
                element2D.X = "0";
                element2D.Y = "0";
                element2D.View = "Front";
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, delegate (RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "3.407";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "8";
                rectangleElement2D.Height = "2.855";
            });
            Helper.AddElement2D<PolylineElement2D>(productDef.Front.Elements, delegate (PolylineElement2D polylineElement2D)
            {
                polylineElement2D.Name = "Polyline";
                polylineElement2D.X = "0";
                polylineElement2D.Y = "0.887";
                // The nested AddPoint calls run from the innermost out, and each call is given the
                // result of the one inside it. The path points are therefore (0.625, 0), (0, 0),
                // (0, 5.375), (8, 5.375), (8, 2.52) and (9, 2.52), in that order.
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                    polylineElement2D.Path, 
                "0.625", "0"), 
                "0", "0"), 
                "0", "5.375"), 
                "8", "5.375"), 
                "8", "2.52"), 
                "9", "2.52");
            });

            // The side view pairs the same Components element with one rectangle that is Length
            // long, at the same 0.887 lift as the front polyline.
            Helper.AddElement2D<ComponentsElement2D>(productDef.Side.Elements, delegate (ComponentsElement2D componentsElement2D)
            {
                componentsElement2D.Name = "Components";
                componentsElement2D.X = "0";
                componentsElement2D.Y = "0";
                componentsElement2D.View = "Side";
            });
            Helper.AddElement2D<RectangleElement2D>(productDef.Side.Elements, delegate (RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.887";
                rectangleElement2D.Width = "Length";
                rectangleElement2D.Height = "5.375";
            });

            // The three extrusions below are children of this locator, so their own X, Y and Z are
            // set within the locator's frame. Moving or turning the locator moves all three
            // together.
            Helper.AddElement3D<LocatorElement3D>(productDef.ThreeD.Elements, delegate (LocatorElement3D locatorElement3D)
            {
                locatorElement3D.Name = "HalfBase";
                locatorElement3D.X = "0";
                // The locator is anchored at Y = Length, the far end of the half, and not at the
                // origin.
                locatorElement3D.Y = "Length";
                // The locator lifts the half base to Z 6.262 and turns it so the 2D profile paths
                // lie across depth and height and extrude along Length.
                locatorElement3D.Z = "6.262";
                locatorElement3D.XRot = "90";
                locatorElement3D.YRot = "0";
                locatorElement3D.ZRot = "-90";

                Helper.AddElement3D<ExtrusionElement3D>(locatorElement3D.Elements, delegate (ExtrusionElement3D extrusionElement3D)
                {
                    extrusionElement3D.Name = "Face #1";
                    extrusionElement3D.Extrusion = "0.01";
                    extrusionElement3D.Material = "Color";
                    extrusionElement3D.Closed = true;

                    // Face #1 is a closed rectangle 2.855 by Depth. The nested calls add (0, 0),
                    // (2.855, 0), (2.855, Depth) and (0, Depth), in that order.
                    Helper.AddPoint(
                    Helper.AddPoint(
                    Helper.AddPoint(
                        Helper.AddPoint(extrusionElement3D.Path,
                    "0", "0"),
                    "2.855", "0"),
                    "2.855", "Depth"),
                    "0", "Depth");
                });

                Helper.AddElement3D<ExtrusionElement3D>(locatorElement3D.Elements, delegate (ExtrusionElement3D extrusionElement3D)
                {
                    extrusionElement3D.Name = "Face #2";
                    extrusionElement3D.X = "0";
                    extrusionElement3D.Y = "0";
                    // The second face sits Length along the locator's extrusion axis, so the two
                    // thin faces cap both ends of the open profile.
                    extrusionElement3D.Z = "Length";
                    extrusionElement3D.Extrusion = "0.01";
                    extrusionElement3D.Material = "Color";
                    extrusionElement3D.Closed = true;

                    // Face #2 uses the same four points as Face #1. If one rectangle changes and
                    // the other does not, the two ends no longer match the profile between them.
                    Helper.AddPoint(
                    Helper.AddPoint(
                    Helper.AddPoint(
                        Helper.AddPoint(extrusionElement3D.Path,
                    "0", "0"),
                    "2.855", "0"),
                    "2.855", "Depth"),
                    "0", "Depth");
                });

                Helper.AddElement3D<ExtrusionElement3D>(locatorElement3D.Elements, delegate (ExtrusionElement3D extrusionElement3D)
                {
                    extrusionElement3D.Name = "Extrusion";
                    // The extrusion length is Length here, not 0.01, so this profile runs the
                    // whole half. With Length 36 it spans the 36 between the faces at Z 0 and Z
                    // Length.
                    extrusionElement3D.Extrusion = "Length";
                    extrusionElement3D.Material = "Color";
                    // The profile is left open and extruded the full Length to form the
                    // formed-sheet body between the two end faces.
                    extrusionElement3D.Closed = false;

                    // From the inside out, the open profile's points are (5.375, 0.625), (5.375,
                    // 0), (0, 0), (0, Depth), (2.855, Depth) and (2.855, Depth + 1). With Depth 8
                    // the last point is (2.855, 9).
                    Helper.AddPoint(
                    Helper.AddPoint(
                    Helper.AddPoint(
                    Helper.AddPoint(
                    Helper.AddPoint(
                    Helper.AddPoint(extrusionElement3D.Path,
                    "5.375", "0.625"),
                    "5.375", "0"),
                    "0", "0"),
                    "0", "Depth"),
                    "2.855", "Depth"),
                    "2.855", "Depth + 1");
                });
            });

            return productDef;
        }

        /// <summary>
        /// Builds the open base: a flat plate Depth wide and Length long, raised to 6.186, with a
        /// wheel at each corner. Unlike the closed base it has no halves, and its Depth is the full
        /// base depth, which defaults to 18.
        /// </summary>
        private static ProductDef Create_WheelBase_Base_Opened()
        {
            ProductDef productDef = new ProductDef{ Name = "WheelBase.Base.Opened" };

            // This longer AddPropertyDef form sets every field of the definition through the
            // delegate. Title is null and Editable is true for all three properties here.
            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Length";
                propertyDef.DefaultValue = "36";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, delegate (PropertyDef propertyDef)
            {
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "18";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;
            });
            Helper.AddPropertyDef(productDef, delegate (PropertyDef propertyDef)
            {
                propertyDef.Name = "Color";
                // DefaultValue holds an expression, so the string default is wrapped in escaped
                // quotes, while the Length and Depth defaults are bare numbers.
                propertyDef.DefaultValue = "\"100.003\"";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent component)
            {
                component.Name = "Wheel #1";
                component.ProductName = "WheelBase.Wheel";
                // Wheels are set 2 in from the sides of the depth and 4.25 in from each end of the
                // length, all at height 6.186, just under the base plate.
                Helper.SetLocation(component, "2", "4.25", "6.186");
            });
            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent component)
            {
                component.Name = "Wheel #2";
                component.ProductName = "WheelBase.Wheel";
                // Wheels #2 and #4 are placed at Depth - 2, so with the default Depth 18 the wheel
                // columns are at X = 2 and X = 16.
                Helper.SetLocation(component, "Depth - 2", "4.25", "6.186");
            });
            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent component)
            {
                component.Name = "Wheel #3";
                component.ProductName = "WheelBase.Wheel";
                // Wheels #3 and #4 use Length - 4.25, so with Length 36 the wheel rows are at Y =
                // 4.25 and Y = 31.75. None of the four wheels is rotated.
                Helper.SetLocation(component, "2", "Length - 4.25", "6.186");
            });
            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent component)
            {
                component.Name = "Wheel #4";
                component.ProductName = "WheelBase.Wheel";
                Helper.SetLocation(component, "Depth - 2", "Length - 4.25", "6.186");
            });

            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, delegate(RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "6.186";
                rectangleElement2D.Rotation = "0";
                // The front rectangle is the plate seen from the end: Depth wide and 0.9 high,
                // starting at Y 6.186, the same height as the 3D plate.
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "0.9";
            });

            Helper.AddElement2D<RectangleElement2D>(productDef.Side.Elements, delegate(RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "6.186";
                rectangleElement2D.Rotation = "0";
                // The side rectangle shows the same plate along its Length, so the front and side
                // views differ only in Width.
                rectangleElement2D.Width = "Length";
                rectangleElement2D.Height = "0.9";
            });

            // The cube's Width follows the base Depth and the cube's own Depth follows the base
            // Length, so the cube field named Depth holds the base's length.
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, delegate(CubeElement3D cubeElement3D)
            {
                cubeElement3D.Name = "Base";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "6.186";
                cubeElement3D.Width = "Depth";
                cubeElement3D.Height = "0.9";
                cubeElement3D.Depth = "Length";
                // Material takes the Color property by name, so changing Color recolors the plate.
                cubeElement3D.Material = "Color";
            });

            return productDef;
        }

        /// <summary>
        /// Builds the closed base from two WheelBase.ClosedBase.Half components that face each
        /// other, then draws its front and side views from wheel views, a polyline and rectangles.
        /// Its Depth is the full width across both halves and the 2 in gap, and it defaults to 18.
        /// </summary>
        private static ProductDef Create_WheelBase_Base_Closed()
        {
            ProductDef productDef = new ProductDef{ Name = "WheelBase.Base.Closed" };
            productDef.AddPropertyDef<int>("Length", 36);
            productDef.AddPropertyDef<int>("Depth", 18);
            productDef.AddPropertyDef<string>("Color", "100.003");

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Half #1";
                component.ProductName = "WheelBase.ClosedBase.Half";

                // Half #1 has no location or rotation set, so it stays at the origin and covers X
                // from 0 to one half depth.
                Helper.SetProperty(component, "Length", "Length");
                // Each half gets one face's depth: the full Depth less the 2" gap, halved. The
                // default 18 gives 8 per half.
                Helper.SetProperty(component, "Depth", "(Depth - 2) / 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Half #2";
                component.ProductName = "WheelBase.ClosedBase.Half";

                // The second half is turned 180° about Z and moved to (Depth, Length), so it
                // mirrors the first half from the far corner and leaves the 2" gap in the middle.
                Helper.SetLocation(component, "Depth", "Length", "0");
                Helper.SetRotation(component, "0", "0", "180");

                Helper.SetProperty(component, "Length", "Length");
                // Both halves must get the same Depth expression, or they would be different
                // sizes. The front rectangles below use the same (Depth - 2) / 2.
                Helper.SetProperty(component, "Depth", "(Depth - 2) / 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            productDef.Front.IsCustom = true;
            productDef.Side.IsCustom = true;
            // The elevation view is custom here too, as well as front and side, so all three come
            // from the elements below.
            productDef.Elevation.IsCustom = true;

            // The front view places two wheel views 4 from each side at Y 6.2. With Depth 18 they
            // are at X = 4 and X = 14.
            Helper.AddElement2D<ProductViewElement2D>(productDef.Front.Elements, delegate (ProductViewElement2D productViewElement2D)
            {
                productViewElement2D.Name = "ProductView";
                productViewElement2D.X = "4";
                productViewElement2D.Y = "6.2";
                productViewElement2D.View = "Front";
                productViewElement2D.ProductName = "WheelBase.Wheel";
            });

            Helper.AddElement2D<ProductViewElement2D>(productDef.Front.Elements, delegate (ProductViewElement2D productViewElement2D)
            {
                productViewElement2D.Name = "ProductView";
                productViewElement2D.X = "Depth - 4";
                productViewElement2D.Y = "6.2";
                productViewElement2D.View = "Front";
                productViewElement2D.ProductName = "WheelBase.Wheel";
            });

            Helper.AddElement2D<PolylineElement2D>(productDef.Front.Elements, delegate (PolylineElement2D polylineElement2D)
            {
                polylineElement2D.Name = "Polyline";
                polylineElement2D.X = "0";
                polylineElement2D.Y = "0.887";
                // From the inside out, the points are (0.625, 0), (0, 0), (0, 2.52), (Depth,
                // 2.52), (Depth, 0) and (Depth - 0.625, 0), a low outline across the whole Depth.
                // With Depth 18 it ends at X = 17.375.
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                Helper.AddPoint(
                    polylineElement2D.Path,
                "0.625", "0"),
                "0", "0"),
                "0", "2.52"),
                "Depth", "2.52"),
                "Depth", "0"),
                "Depth - 0.625", "0");
            });

            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, delegate(RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "3.407";
                rectangleElement2D.Rotation = "0";
                // Each front rectangle is one half deep and stands from Y 3.407 with height 5.375.
                // With Depth 18 the left one spans X = 0 to 8.
                rectangleElement2D.Width = "(Depth - 2) / 2";
                rectangleElement2D.Height = "5.375";
            });

            Helper.AddElement2D<RectangleElement2D>(productDef.Front.Elements, delegate (RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                // The right rectangle starts one half-depth in from the far edge; with Depth 18 it
                // spans X = 10 to 18, and the left one spans 0 to 8.
                rectangleElement2D.X = "Depth - (Depth - 2) / 2";
                rectangleElement2D.Y = "3.407";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "(Depth - 2) / 2";
                rectangleElement2D.Height = "5.375"; 
            });

            Helper.AddElement2D<ProductViewElement2D>(productDef.Side.Elements, delegate (ProductViewElement2D productViewElement2D)
            {
                productViewElement2D.Name = "ProductView";
                // In the side view the wheels sit 4.25 from each end, the same distance the half
                // components use to place them, so Length 36 puts them at 4.25 and 31.75.
                productViewElement2D.X = "4.25";
                productViewElement2D.Y = "6.2";
                productViewElement2D.View = "Side";
                productViewElement2D.ProductName = "WheelBase.Wheel";
            });

            Helper.AddElement2D<ProductViewElement2D>(productDef.Side.Elements, delegate (ProductViewElement2D productViewElement2D)
            {
                productViewElement2D.Name = "ProductView";
                productViewElement2D.X = "Length - 4.25";
                productViewElement2D.Y = "6.2";
                productViewElement2D.View = "Side";
                productViewElement2D.ProductName = "WheelBase.Wheel";
            });

            Helper.AddElement2D<RectangleElement2D>(productDef.Side.Elements, delegate (RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Rectangle";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.887";
                rectangleElement2D.Rotation = "0";
                // The side rectangle covers the whole Length with the same 0.887 lift and 5.375
                // height as the half's own side rectangle.
                rectangleElement2D.Width = "Length";
                rectangleElement2D.Height = "5.375";
            });

            return productDef;
        }

        /// <summary>
        /// Builds the unit users configure: editable properties with choice lists, a base picked by
        /// Type and a section picked by Shelving. Both bases and both sections are always declared,
        /// and each one's Condition decides whether it is included. Every value reaches the
        /// children by name, so the choices offered here limit what each child receives.
        /// </summary>
        private static ProductDef Create_WheelBase_Unit()
        {
            ProductDef productDef = new ProductDef{ Name = "WheelBase.Unit" };
            
            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Length";
                propertyDef.DefaultValue = "36";
                propertyDef.Title = "Length";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                // Each Helper.Add<Choice> adds one entry to the property's choice list. Value is
                // an expression, such as the number 36, and Description is its text with an inch
                // mark.
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "36";
                    choice.Description = "36\"";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "42";
                    choice.Description = "42\"";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Depth";
                // Depth here is the full double-faced depth. The two choices, 18 and 20, give
                // section depths of 8 and 9 below.
                propertyDef.DefaultValue = "18";
                propertyDef.Title = "Depth";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "18";
                    choice.Description = "18\"";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "20";
                    choice.Description = "20\"";
                });

            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Color";
                propertyDef.DefaultValue = "\"100.003\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
                // Color has no list of its own here; its choices are referenced by the name
                // StandardColors.
                propertyDef.AddChoice(new ReferenceChoice("StandardColors"));
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Type";
                // Type defaults to the quoted "Opened". The base Conditions and the section's Z
                // compare against these exact quoted strings, so the choice values and those
                // expressions must stay the same.
                propertyDef.DefaultValue = "\"Opened\"";
                propertyDef.Title = "Type";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "\"Opened\"";
                    choice.Description = "Opened";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "\"Closed\"";
                    choice.Description = "Closed";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Shelving";
                propertyDef.DefaultValue = "\"Galrotor\"";
                propertyDef.Title = "Shelving";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;

                // Which Shelving values can be picked depends on Type. "Closed" allows only
                // Galrotor, so a SmartShelf value left over after switching to "Closed" is no
                // longer among the choices.
                propertyDef.AddChoice(new IfChoice("Type == \"Opened\"",
                    new MultipleChoiceSelector(new Choice("\"Galrotor\"", "Galrotor"), new Choice("\"SmartShelf\"", "SmartShelf"))));
                // Both IfChoice entries are added, and each lists its choices only while its own
                // condition holds. With Type "Closed" only the second list applies.
                propertyDef.AddChoice(new IfChoice("Type == \"Closed\"",
                    new MultipleChoiceSelector(new Choice("\"Galrotor\"", "Galrotor"))));
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "ShelfType";
                // ShelfType offers a single choice, which is also its default.
                propertyDef.DefaultValue = "\"LS36A\"";
                propertyDef.Title = "Shelf Type";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "\"LS36A\"";
                    choice.Description = "KIT ADJUSTABLE PLAIN SHELF";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Tiers";
                // Tiers defaults to 3 and offers whole numbers from 0 to 5.
                propertyDef.DefaultValue = "3";
                propertyDef.Title = "Tiers";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "0";
                    choice.Description = "0";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "1";
                    choice.Description = "1";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "2";
                    choice.Description = "2";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "3";
                    choice.Description = "3";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "4";
                    choice.Description = "4";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "5";
                    choice.Description = "5";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Height";
                // Height defaults to 72 and can be 60 or 72. It is passed to the section
                // unchanged.
                propertyDef.DefaultValue = "72";
                propertyDef.Title = "Height";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "60";
                    choice.Description = "60\"";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "72";
                    choice.Description = "72\"";
                });
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent referenceComponent)
            {
                referenceComponent.Name = "Open Base";
                referenceComponent.ProductName = "WheelBase.Base.Opened";
                // Only one of the two base components shows at a time, picked by Type. Any Type
                // value other than "Opened" or "Closed" shows no base at all.
                referenceComponent.Condition = "Type == \"Opened\"";

                // Each PropertyRef pairs a child property Name with a Value expression over this
                // unit's properties. Here Length, Depth and Color pass through unchanged.
                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Length";
                    propertyRef.Value = "Length";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "Depth";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent referenceComponent)
            {
                referenceComponent.Name = "Closed Base";
                // The closed base gets the same full Depth as the open one and divides it into
                // halves itself with (Depth - 2) / 2.
                referenceComponent.ProductName = "WheelBase.Base.Closed";
                referenceComponent.Condition = "Type == \"Closed\"";

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Length";
                    propertyRef.Value = "Length";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, delegate (PropertyRef propertyRef)
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "Depth";
                });
                Helper.AddPropertyRef(referenceComponent.Properties, delegate (PropertyRef propertyRef)
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent referenceComponent)
            {
                referenceComponent.Name = "MoDraw.Section (Galrotor)";
                referenceComponent.ProductName = "MoDraw.Section";
                // The section sits at the unit's origin on X and Y. Only its Z depends on which
                // base is active.
                referenceComponent.X = "0";
                referenceComponent.Y = "0";
                // The section rests on top of whichever base is active, so its Z follows Type.
                // 7.085 matches the opened base top (6.186 + 0.9 = 7.086, to rounding).
                referenceComponent.Z = "Type == \"Opened\" ? 7.085 : 3.574";
                // This section is included only while Shelving holds the first shelving value. The
                // component below has the matching condition for the other value, so one section
                // shows for either offered value.
                referenceComponent.Condition = "Shelving==\"Galrotor\"";

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Width";
                    propertyRef.Value = "Length";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Depth";
                    // The section gets the depth of one face: the full depth less the 2" gap,
                    // halved. A Depth of 18 gives (18 - 2) / 2 = 8, and 20 gives 9.
                    propertyRef.Value = "(Depth - 2) / 2";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "Height";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "IsMobile";
                    // IsMobile and IsDoubleFace are always true for these sections, so the unit
                    // does not offer them as properties.
                    propertyRef.Value = "true";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "IsDoubleFace";
                    propertyRef.Value = "true";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Shelving";
                    // Shelving, ShelfType, Tiers and Color pass through by name, so the section
                    // sees the same choices made on the unit.
                    propertyRef.Value = "Shelving";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "ShelfType";
                    propertyRef.Value = "ShelfType";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Tiers";
                    propertyRef.Value = "Tiers";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate(ReferenceComponent referenceComponent)
            {
                // This second section repeats the first apart from its Z, its Depth expression and
                // its Condition.
                referenceComponent.Name = "MoDraw.Section (SmartShelf)";
                referenceComponent.ProductName = "MoDraw.Section";
                referenceComponent.X = "0";
                referenceComponent.Y = "0";
                // SmartShelf can only be picked when Type is "Opened" (see the Shelving choices),
                // so this Z uses only the opened base height.
                referenceComponent.Z = "7.085";
                referenceComponent.Condition = "Shelving == \"SmartShelf\"";

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Width";
                    propertyRef.Value = "Length";

                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Depth";
                    // The SmartShelf section halves the full depth without first taking off the 2"
                    // gap, so Depth 18 gives 9, not 8.
                    propertyRef.Value = "Depth / 2";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "Height";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "IsMobile";
                    propertyRef.Value = "true";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "IsDoubleFace";
                    propertyRef.Value = "true";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Shelving";
                    propertyRef.Value = "Shelving";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "ShelfType";
                    propertyRef.Value = "ShelfType";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Tiers";
                    propertyRef.Value = "Tiers";
                });

                Helper.AddPropertyRef(referenceComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            return productDef;
        }

        /// <summary>
        /// Builds the wheel-base system: a row of WheelBase.Unit instances laid out from the Units
        /// array, optional front and rear panels, and a custom elevation with front and side
        /// groups. The system-level choices go to every unit, so all units in a row share them and
        /// differ only in Length.
        /// </summary>
        private static ProductDef Create_WheelBase_System()
        {
            ProductDef productDef = new ProductDef{ Name = "WheelBase.System" };
            
            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Units";
                // The default system is three units of 36". Each array item is an object whose
                // Length drives both placement and the unit's own Length.
                propertyDef.DefaultValue = "[ { Length: 36 }, { Length: 36 }, { Length: 36 } ]";
                propertyDef.Title = "Lengths";
                // ArrayOfProperty makes Units a list of objects. Each of the two choices is a
                // whole item, { Length: 24 } or { Length: 36 }, not a single number.
                propertyDef.PropertyType = PropertyType.ArrayOfProperty;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "{ Length: 24 }";
                    choice.Description = "24\"";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "{ Length: 36 }";
                    choice.Description = "36\"";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "ShelfDepth";
                // ShelfDepth is the depth of one face, and the unit Depth is built from it. The
                // choices 8 and 9 give units 18 and 20 deep, which are the two Depth choices the
                // unit offers.
                propertyDef.DefaultValue = "8";
                propertyDef.Title = "Shelf Depth";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "8";
                    choice.Description = "8\""; 
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "9";
                    choice.Description = "9\"";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Color";
                // The system's default color 101.006 differs from the unit's own default of
                // 100.003. Because Color is passed down, the units take the system's value.
                propertyDef.DefaultValue = "\"101.006\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;
                propertyDef.AddChoice(new ReferenceChoice("StandardColors"));
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Type";
                propertyDef.DefaultValue = "\"Opened\"";
                propertyDef.Title = "Type";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "\"Opened\"";
                    choice.Description = "Opened";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "\"Closed\"";
                    choice.Description = "Closed";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Shelving";
                propertyDef.DefaultValue = "\"Galrotor\"";
                propertyDef.Title = "Shelving";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;

                propertyDef.AddChoice(new IfChoice("Type == \"Opened\"",
                    new MultipleChoiceSelector(new Choice("\"Galrotor\"", "Galrotor"), new Choice("\"SmartShelf\"", "SmartShelf"))));
                propertyDef.AddChoice(new IfChoice("Type == \"Closed\"",
                    new MultipleChoiceSelector(new Choice("\"Galrotor\"", "Galrotor"))));
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "ShelfType";
                propertyDef.DefaultValue = "\"LS36A\"";
                propertyDef.Title = "Shelf Type";
                propertyDef.PropertyType = PropertyType.String;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "\"LS36A\"";
                    choice.Description = "KIT ADJUSTABLE PLAIN SHELF";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Tiers";
                // Tiers here defaults to 2 and offers only 0, 1 and 2. The system's value is the
                // one each unit receives.
                propertyDef.DefaultValue = "2";
                propertyDef.Title = "Tiers";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "0";
                    choice.Description = "0";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "1";
                    choice.Description = "1";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "2";
                    choice.Description = "2"; 
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Height";
                // Height defaults to 60 here, while the unit on its own defaults to 72. Each unit
                // receives the system's Height.
                propertyDef.DefaultValue = "60";
                propertyDef.Title = "Height";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "60";
                    choice.Description = "60\"";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "72";
                    choice.Description = "72\"";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "CardHolder";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = "Card Holder";
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "FrontPanel";
                // FrontPanel and RearPanel are booleans with explicit True and False choices. Each
                // panel component below reads its own property by name in its Condition.
                propertyDef.DefaultValue = "true";
                propertyDef.Title = "Front Panel";
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "true";
                    choice.Description = "True";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "false";
                    choice.Description = "False";
                });
            });

            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "RearPanel";
                propertyDef.DefaultValue = "true";
                propertyDef.Title = "Rear Panel";
                propertyDef.PropertyType = PropertyType.Boolean;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "true";
                    choice.Description = "True";
                });

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate(Choice choice)
                {
                    choice.Value = "false";
                    choice.Description = "False";
                });
            });

            Helper.AddComponent<ArrayComponent>(productDef, delegate (ArrayComponent arrayComponent)
            {
                arrayComponent.Name = "Units";
                arrayComponent.ProductName = "WheelBase.Unit";
                // ArrayCount is 0 while PropertyName names Units, so the number of units comes
                // from the Units array.
                arrayComponent.ArrayCount = "0";
                arrayComponent.OffsetX = "0";
                // Units follow each other along Y by each item's Length, so the total run is the
                // sum of all Units lengths.
                arrayComponent.OffsetY = "item.Length";
                arrayComponent.OffsetZ = "0";
                arrayComponent.PropertyName = "Units";

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Length";
                                // Each unit's Length comes from its own item through item.Length,
                                // the same value used for the Y offset, so each unit is as long as
                                // the space it is given in the row.
                                propertyRef.Value = "item.Length";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Depth";
                                // Unit Depth is the full double-faced depth: two shelves of
                                // ShelfDepth plus a 2" gap. The default ShelfDepth of 8 gives 8 *
                                // 2 + 2 = 18, which matches the unit's default Depth.
                                propertyRef.Value = "(ShelfDepth * 2) + 2";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Color";
                                propertyRef.Value = "Color";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Type";
                                // Type and Shelving go to each unit, which uses them to pick its
                                // base and its section. The system repeats the unit's
                                // Type-dependent Shelving choices, so both levels offer the same
                                // values.
                                propertyRef.Value = "Type";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Shelving";
                                propertyRef.Value = "Shelving";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "ShelfType";
                                propertyRef.Value = "ShelfType";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Tiers";
                                propertyRef.Value = "Tiers";
                            });

                Helper.AddPropertyRef(
                    arrayComponent.Properties,
                            delegate(PropertyRef propertyRef)
                            {
                                propertyRef.Name = "Height";
                                propertyRef.Value = "Height";
                            });

            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Front Panel";
                component.ProductName = "Galrotor.Panel";

                // The panel is included only while the FrontPanel boolean is true.
                component.Condition = "FrontPanel";

                // The front panel sits 2 in front of the first unit at Y = -2 and is raised 3. It
                // is not rotated.
                Helper.SetLocation(component, "0", "-2", "3");
                Helper.SetProperty(component, "Height", "Height");
                Helper.SetProperty(component, "Depth", "(ShelfDepth * 2) + 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Rear Panel";
                component.ProductName = "Galrotor.Panel";

                component.Condition = "RearPanel";

                // This Y is the sum of every unit's Length plus 2, as the ClosedBase system does
                // for the same panel.
                Helper.SetLocation(component, "(ShelfDepth * 2) + 2", "Units.reduce(function (total, item) { return  total + item.Length}, 0) + 2", "3");
                // The rear panel is turned 180 about Z and moved out to X = full depth, so it
                // faces back toward the units from the far corner. With ShelfDepth 8 and three 36
                // units it sits at (18, 110).
                Helper.SetRotation(component, "0", "0", "180");
                Helper.SetProperty(component, "Height", "Height");
                Helper.SetProperty(component, "Depth", "(ShelfDepth * 2) + 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            productDef.Elevation.IsCustom = true;

            // The front elevation group holds a Carriage group with views of both bases, opened
            // and closed, plus a second group at the origin.
            Helper.AddElement2D<GroupElement2D>(productDef.Elevation.Elements, delegate(GroupElement2D frontGroupGroupElement2D)
            {
                frontGroupGroupElement2D.Name = "FrontGroup";
                frontGroupGroupElement2D.X = "0";
                frontGroupGroupElement2D.Y = "0";

                Helper.AddElement2D<GroupElement2D>(frontGroupGroupElement2D.Elements, delegate(GroupElement2D carriageGroupElement2D)
                {
                    carriageGroupElement2D.Name = "Carriage";
                    carriageGroupElement2D.X = "0";
                    carriageGroupElement2D.Y = "0";

                    Helper.AddElement2D<ProductViewElement2D>(carriageGroupElement2D.Elements, delegate(ProductViewElement2D productViewElement2D)
                    {
                        // Both carriage views are drawn at (0, 0) in the Front view and refer to
                        // the base products by name.
                        productViewElement2D.Name = "Opened";
                        productViewElement2D.X = "0";
                        productViewElement2D.Y = "0";
                        productViewElement2D.View = "Front";
                        productViewElement2D.ProductName = "WheelBase.Base.Opened";
                    });

                    Helper.AddElement2D<ProductViewElement2D>(carriageGroupElement2D.Elements, delegate(ProductViewElement2D productViewElement2D)
                    {
                        productViewElement2D.Name = "Closed";
                        productViewElement2D.X = "0";
                        productViewElement2D.Y = "0";
                        productViewElement2D.View = "Front";
                        productViewElement2D.ProductName = "WheelBase.Base.Closed";
                    });
                });

                Helper.AddElement2D<GroupElement2D>(frontGroupGroupElement2D.Elements, delegate(GroupElement2D groupGroupElement2D)
                {
                    groupGroupElement2D.Name = "Group";
                    groupGroupElement2D.X = "0";
                    groupGroupElement2D.Y = "0";

                });
            });

            Helper.AddElement2D<GroupElement2D>(productDef.Elevation.Elements, delegate(GroupElement2D sideGroupGroupElement2D)
            {
                sideGroupGroupElement2D.Name = "SideGroup";
                // The side elevation group is moved 50 along X so it is drawn beside the front
                // view.
                sideGroupGroupElement2D.X = "50";
                sideGroupGroupElement2D.Y = "0";

                // The side group matches the front one and shows the same two base products in
                // their Side view.
                Helper.AddElement2D<GroupElement2D>(sideGroupGroupElement2D.Elements, delegate(GroupElement2D carriagesGroupElement2D)
                {
                    carriagesGroupElement2D.Name = "Carriages";
                    carriagesGroupElement2D.X = "0";
                    carriagesGroupElement2D.Y = "0";

                    Helper.AddElement2D<ProductViewElement2D>(carriagesGroupElement2D.Elements, delegate(ProductViewElement2D productViewElement2D)
                    {
                        productViewElement2D.Name = "Opened";
                        productViewElement2D.X = "0";
                        productViewElement2D.Y = "0";
                        productViewElement2D.View = "Side";
                        productViewElement2D.ProductName = "WheelBase.Base.Opened";
                    });

                    Helper.AddElement2D<ProductViewElement2D>(carriagesGroupElement2D.Elements, delegate(ProductViewElement2D productViewElement2D)
                    {
                        productViewElement2D.Name = "Closed";
                        productViewElement2D.X = "0";
                        productViewElement2D.Y = "0";
                        productViewElement2D.View = "Side";
                        productViewElement2D.ProductName = "WheelBase.Base.Closed";
                    });
                });

                Helper.AddElement2D<GroupElement2D>(sideGroupGroupElement2D.Elements, delegate(GroupElement2D groupGroupElement2D)
                {
                    groupGroupElement2D.Name = "Group";
                    groupGroupElement2D.X = "0";
                    groupGroupElement2D.Y = "0";
                });
            });

            return productDef;
        }

        /// <summary>
        /// Builds the half-base-on-wheels system: a row of WheelBase.ClosedBase.Unit instances from
        /// the Units array, optional end panels, overall dimensions in the top view, and titled
        /// front and side elevations. Depth here is one face's depth, and wherever the row's full
        /// width is needed it is written as (Depth * 2) + 2.
        /// </summary>
        private static ProductDef Create_WheelBase_ClosedBase_System()
        {
            ProductDef productDef = new ProductDef
            {
                Name = "WheelBase.ClosedBase.System",
                Title = "HALF BASE ON WHEELS"
            };
            productDef.AddPropertyDef<int>("Length", 36);
            // Height defaults to 76 here. Each unit receives it, and the panels add 2.855 to it.
            productDef.AddPropertyDef<int>("Height", 76);
            productDef.AddPropertyDef<int>("Depth", 8);
            productDef.AddPropertyDef<string>("Color", "100.003");
            productDef.AddPropertyDef<bool>("FrontPanel", true);
            productDef.AddPropertyDef<bool>("RearPanel", true);
            Helper.AddPropertyDef(productDef, delegate(PropertyDef propertyDef)
            {
                propertyDef.Name = "Units";
                propertyDef.DefaultValue = "[ { Length: 36 }, { Length: 36 }, { Length: 36 } ]";
                propertyDef.Title = "Lengths";
                propertyDef.PropertyType = PropertyType.ArrayOfProperty;
                propertyDef.Editable = true;

                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate (Choice choice)
                {
                    choice.Value = "{ Length: 24 }";
                    choice.Description = "24\"";
                });
                Helper.Add<Choice>(propertyDef.ChoiceSelector, delegate (Choice choice)
                {
                    choice.Value = "{ Length: 36 }";
                    choice.Description = "36\"";
                });
            });

            Helper.AddComponent<ArrayComponent>(productDef, delegate(ArrayComponent component)
            {
                component.Name = "Units";
                component.ProductName = "WheelBase.ClosedBase.Unit";
                // Condition "true" means the array is always included. The array in
                // Create_WheelBase_System leaves Condition unset.
                component.Condition = "true";
                component.ArrayCount = "0";
                component.OffsetX = "0";
                // Each array item is placed at the running sum of the earlier items' Length along
                // Y, so units of 24 and 36 land at Y = 0 and Y = 24.
                component.OffsetY = "item.Length";
                component.OffsetZ = "0";
                component.PropertyName = "Units";

                // This short AddPropertyRef form takes the name and the value directly. Only
                // Length changes from item to item; Depth, Color and Height come from the system.
                Helper.AddPropertyRef(component.Properties, "Length", "item.Length");
                Helper.AddPropertyRef(component.Properties, "Depth", "Depth");
                Helper.AddPropertyRef(component.Properties, "Color", "Color");
                Helper.AddPropertyRef(component.Properties, "Height", "Height");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Front Panel";
                component.ProductName = "Galrotor.Panel";
                component.X = "0";
                component.Y = "-2";
                // The front panel sits 2 in front of the first unit (Y = -2); the rear panel sits
                // 2 past the last one.
                component.Z = "0.882";
                component.Condition = "FrontPanel";

                // The panel is 2.855 taller than Height, which matches the gusset and base
                // rectangle height used elsewhere, and it starts at Z 0.882.
                Helper.SetProperty(component, "Height", "Height + 2.855");
                // The panel's Depth is the full base width, so the default Depth of 8 gives an 18
                // wide panel.
                Helper.SetProperty(component, "Depth", "(Depth * 2) + 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            Helper.AddComponent<ReferenceComponent>(productDef, delegate (ReferenceComponent component)
            {
                component.Name = "Rear Panel";
                component.ProductName = "Galrotor.Panel";
                component.Condition = "RearPanel";

                // The rear panel's Y is the sum of every unit's Length plus 2, so it sits just
                // past the last unit; e.g. three 36" units give 36 + 36 + 36 + 2 = 110. An empty
                // Units array gives 2.
                Helper.SetLocation(component, "(Depth * 2) + 2", "Units.reduce(function (total, item) { return  total + item.Length}, 0) + 2", "0.882");
                // Turned 180 about Z and moved out to X = (Depth * 2) + 2, the rear panel faces
                // back toward the row from the far corner, like the second demi base.
                Helper.SetRotation(component, "0", "0", "180");
                Helper.SetProperty(component, "Height", "Height + 2.855");
                Helper.SetProperty(component, "Depth", "(Depth * 2) + 2");
                Helper.SetProperty(component, "Color", "Color");
            });

            productDef.Front.IsCustom = true;
            productDef.Side.IsCustom = true;

            // The top view gets two dimensions: this vertical one along the total length, and a
            // horizontal one across the width placed at Y = total length, the far end.
            Helper.AddElement2D<DimensionVerticalElement2D>(productDef.Top.Elements, delegate (DimensionVerticalElement2D element2D)
            {
                element2D.Name = "DimensionV";
                element2D.Condition = "true";
                // The overall-length dimension is the sum of all unit lengths; with the default
                // three 36" units it reads 108.
                element2D.Width = "Units.reduce(function (total, item) { return  total + item.Length}, 0)";
                element2D.Height = "10";
            });
            Helper.AddElement2D<DimensionHorizontalElement2D>(productDef.Top.Elements, delegate (DimensionHorizontalElement2D element2D)
            {
                element2D.Name = "DimensionH";
                element2D.Condition = "true";
                element2D.X = "0";
                element2D.Y = "Units.reduce(function (total, item) { return  total + item.Length}, 0)";
                element2D.Angle = "0";
                // The Width is the full base width, so with Depth 8 it reads 18.
                element2D.Width = "(Depth * 2) + 2";
                element2D.Height = "10";
            });

            // The front elevation draws one WheelBase.ClosedBase.Base in its Front view, then a
            // group lifted 7 that holds the title and a width dimension.
            Helper.AddElement2D<GroupElement2D>(productDef.Elevation.Elements, delegate(GroupElement2D frontGroupGroupElement2D)
            {
                frontGroupGroupElement2D.Name = "FrontGroup";

                Helper.AddElement2D<ProductViewElement2D>(frontGroupGroupElement2D.Elements, delegate (ProductViewElement2D productViewElement2D)
                {
                    productViewElement2D.Name = "Carriage";
                    productViewElement2D.View = "Front";
                    productViewElement2D.ProductName = "WheelBase.ClosedBase.Base";
                });

                Helper.AddElement2D<GroupElement2D>(frontGroupGroupElement2D.Elements, delegate(GroupElement2D groupGroupElement2D)
                {
                    groupGroupElement2D.Name = "Group";
                    groupGroupElement2D.X = "0";
                    groupGroupElement2D.Y = "7";
                    
                    Helper.AddElement2D<TextElement2D>(groupGroupElement2D.Elements, delegate (TextElement2D element2D)
                    {
                        element2D.Name = "Title";
                        element2D.Condition = "true";
                        // The title is centered at X = Depth / 2 + 2 and 17.5 above Height. With
                        // Depth 8 and Height 76 that is (6, 93.5) within the group.
                        element2D.X = "Depth / 2 + 2";
                        element2D.Y = "Height + 17.5";
                        element2D.HorzAlign = TextAlign.Center;
                        element2D.VertAlign = TextAlign.Center;
                        // The C# text \\n puts a backslash followed by n into the expression's
                        // string literal, so the escape is left for the expression to read. A
                        // single backslash would put a real line break into the expression text
                        // instead.
                        element2D.Text = "\"FRONT VIEW\\nWITHOUT PANEL\"";
                    });

                    Helper.AddElement2D<DimensionHorizontalElement2D>(groupGroupElement2D.Elements, delegate (DimensionHorizontalElement2D element2D)
                    {
                        element2D.Name = "DimensionH";
                        element2D.Condition = "true";
                        element2D.Width = "Depth * 2 + 2";
                        element2D.Height = "-5";
                    });

                });
            });

            Helper.AddElement2D<GroupElement2D>(productDef.Elevation.Elements, delegate(GroupElement2D sideGroup)
            {
                sideGroup.Name = "SideGroup";
                // Like the side group in the wheel-base system, this one is shifted 50 along X.
                sideGroup.X = "50";
                sideGroup.Y = "0";

                Helper.AddElement2D<ProductViewElement2D>(sideGroup.Elements, delegate (ProductViewElement2D element2D)
                {
                    element2D.Name = "Carriage";
                    element2D.View = "Side";
                    element2D.ProductName = "WheelBase.ClosedBase.Base";
                });

                Helper.AddElement2D<GroupElement2D>(sideGroup.Elements, delegate(GroupElement2D groupGroup)
                {
                    groupGroup.Name = "Group";
                    groupGroup.X = "0";
                    groupGroup.Y = "7";

                    
                    Helper.AddElement2D<DimensionHorizontalElement2D>(groupGroup.Elements, delegate (DimensionHorizontalElement2D element2D)
                    {
                        element2D.Name = "DimensionH";
                        element2D.Condition = "true";
                        element2D.X = "0";
                        element2D.Y = "Height";
                        element2D.Angle = "0";
                        // The side dimension and the title placement use a fixed 36 (title at 18,
                        // half of it), so they do not follow the Units lengths.
                        element2D.Width = "36";
                        element2D.Height = "5";
                    });
                    Helper.AddElement2D<DimensionVerticalElement2D>(groupGroup.Elements, delegate (DimensionVerticalElement2D element2D)
                    {
                        element2D.Name = "DimensionV";
                        element2D.Condition = "true";
                        element2D.X = "36";
                        element2D.Y = "0";
                        element2D.Angle = "0";
                        // The vertical dimension measures Height and stands at X = 36, the far end
                        // of the fixed 36 used for the side width.
                        element2D.Width = "Height";
                        element2D.Height = "-25";
                    });

                    Helper.AddElement2D<TextElement2D>(groupGroup.Elements, delegate (TextElement2D element2D)
                    {
                        element2D.Name = "Title";
                        element2D.Condition = "true";
                        element2D.X = "18";
                        element2D.Y = "Height + 20";
                        element2D.HorzAlign = TextAlign.Center;
                        element2D.VertAlign = TextAlign.Center;
                        element2D.Text = "\"LEFT SIDE VIEW\"";
                    });
                });
            });

            return productDef;
        }
    }
}
