/*
 * Builds the definition of a configurable drawer cabinet by filling one ProductDef: user-facing
 * properties, hidden derived properties, conditional operations, child components, 2D views (top,
 * front, side), 3D cubes and quote lines. Every geometric value is a string expression, so
 * positions and sizes follow whatever Width, Depth, Height, Num10 and Num5 hold when the
 * definition is evaluated. The Model choice drives the rest: the operations turn it into Height,
 * Num10 and Num5, and those values then size the carcass and set how many copies each drawer array
 * gets. Each Model also has its own quote line, since the quote line conditions test the same
 * Model values as the operations.
 */
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    internal static partial class StandardProductsFactory
    {
        /// <summary>
        /// Part of the partial StandardProductsFactory class. It returns a new ProductDef on each
        /// call and has no shared state, so callers may invoke it more than once without one result
        /// affecting another.
        /// </summary>
        private static ProductDef Create_Cabinet_LightDutyDrawer()
        {
            // The Name is the key other definitions would use to reference this product, in the
            // same way this one references Cabinet.Drawer, Cabinet.Key and Cabinet.Leveler below.
            var product = new ProductDef
            {
                Name = "Cabinet.LightDutyDrawer",
                Title = "Light-Duty Drawer Cabinets"
            };

            // Width is the only property with several size choices. Most horizontal geometry below
            // subtracts 0.375 from it, so choosing 36 gives a carcass 35.625 wide.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Width";
                propertyDef.DefaultValue = "36";
                propertyDef.Title = "Width";
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;

                // Each choice pairs a stored Value with a display Description. The Value must stay
                // a plain number because expressions such as "Width - 1" do arithmetic on it.
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "36";
                    choice.Description = "36\"";
                });
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "42";
                    choice.Description = "42\"";
                });
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "48";
                    choice.Description = "48\"";
                });
            });

            // Depth offers a single choice that matches its default. Adding more choices needs no
            // other edits, because every depth-related expression reads Depth.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Depth";
                propertyDef.DefaultValue = "18";
                propertyDef.Title = "Depth";
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = true;

                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "18";
                    choice.Description = "18\"";
                });
            });

            // Height is hidden and not editable. Its default of 29 matches Model 0, and each
            // operation below overwrites it with the height for the chosen Model.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Height";
                propertyDef.DefaultValue = "29";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Number;
                propertyDef.Editable = false;
            });

            // Num10 is the copy count for the BaseDrawers array and also lifts the Drawers array
            // by Num10 * 10. Like Height, it is not editable and is assigned by the Model
            // operations.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Num10";
                propertyDef.DefaultValue = "1";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = false;
            });

            // Num5 is the copy count for the Drawers array. Its default of 1 differs from every
            // value the operations assign, so it only holds when no Model operation has matched.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Num5";
                propertyDef.DefaultValue = "1";
                propertyDef.Title = null;
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = false;
            });

            // Model is an index from 0 to 4. The descriptions must match the operation with the
            // same index: for value 2, "1x10, 4x5 (34H)" corresponds to Height 34, Num10 1 and
            // Num5 4 below.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Model";
                propertyDef.DefaultValue = "0";
                propertyDef.Title = "Configuration";
                propertyDef.PropertyType = PropertyType.Integer;
                propertyDef.Editable = true;

                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "0";
                    choice.Description = @"1x10"", 3x5"" (29""H)";
                });
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "1";
                    choice.Description = @"5x5"" (29""H)";
                });
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "2";
                    choice.Description = @"1x10"", 4x5"" (34""H)";
                });
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "3";
                    choice.Description = @"6x5"" (34""H)";
                });
                Helper.Add(propertyDef.ChoiceSelector, (choice) =>
                {
                    choice.Value = "4";
                    choice.Description = @"1x10"", 5x5"" (39""H)";
                });
            });

            // Color is passed unchanged to both drawer arrays, used as the Material of every 3D
            // cube and copied onto each quote line.
            Helper.AddPropertyDef(product, propertyDef =>
            {
                propertyDef.Name = "Color";
                // This default keeps its own quote marks, so it is stored as a quoted literal,
                // unlike the bare numbers used as the other defaults.
                propertyDef.DefaultValue = "\"101.006\"";
                propertyDef.Title = "Color";
                propertyDef.PropertyType = PropertyType.Color;
                propertyDef.Editable = true;

                // The choices come from the shared StandardColors list through a ReferenceChoice,
                // not from inline choices like Width and Model.
                propertyDef.AddChoice(new ReferenceChoice("StandardColors"));
            });

            // The five conditions test different Model values, so at most one operation matches
            // and the order of these blocks does not matter. All five keep 10 * Num10 + 5 * Num5
            // equal to Height - 4. For Model 0 that is 10 + 15 = 25 = 29 - 4, which makes the
            // drawer stack end exactly where the Top panel begins.
            product.Operations.Add(new ConditionalOperation("Model == 0", new IOperation[] {
                new AssignementOperation("Height", "29"),
                new AssignementOperation("Num10", "1"),
                new AssignementOperation("Num5", "3"),
            }));
            product.Operations.Add(new ConditionalOperation("Model == 1", new IOperation[] {
                new AssignementOperation("Height", "29"),
                new AssignementOperation("Num10", "0"),
                new AssignementOperation("Num5", "5"),
            }));
            product.Operations.Add(new ConditionalOperation("Model == 2", new IOperation[] {
                new AssignementOperation("Height", "34"),
                new AssignementOperation("Num10", "1"),
                new AssignementOperation("Num5", "4"),
            }));
            product.Operations.Add(new ConditionalOperation("Model == 3", new IOperation[] {
                new AssignementOperation("Height", "34"),
                new AssignementOperation("Num10", "0"),
                new AssignementOperation("Num5", "6"),
            }));
            product.Operations.Add(new ConditionalOperation("Model == 4", new IOperation[] {
                new AssignementOperation("Height", "39"),
                new AssignementOperation("Num10", "1"),
                new AssignementOperation("Num5", "5"),
            }));

            // The stack of short drawers sits above the taller ones. Each copy is a Cabinet.Drawer
            // product whose Height is fixed at 5, which equals OffsetZ, so stepped copies touch
            // with no gap.
            Helper.AddComponent<ArrayComponent>(product, arrayComponent =>
            {
                arrayComponent.Name = "Drawers";
                arrayComponent.ProductName = "Cabinet.Drawer";
                arrayComponent.X = "0";
                arrayComponent.Y = "0";
                // The first short drawer starts above the 0.5 plinth gap, the 1.75 base and a
                // 0.125 clearance, plus the full height of any tall drawers. Model 2 gives 0.5 +
                // 1.75 + 0.125 + 10 = 12.375, and its four copies start at 12.375, 17.375, 22.375
                // and 27.375. The last one ends at 32.375, which equals 0.5 + 34 - 2.125, where
                // the Top panel starts.
                arrayComponent.Z = "0.5 + 1.75 + 0.125 + (Num10 * 10)";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "true";
                // When the count is zero no short drawers appear, but every Model sets Num5 to at
                // least 3.
                arrayComponent.ArrayCount = "Num5";
                arrayComponent.OffsetX = "0";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "5";
                arrayComponent.PropertyName = null;

                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Width";
                    propertyRef.Value = "Width";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "Depth";
                });
                // The drawer Height is a literal 5 and does not follow this product's Height.
                // Changing it without also changing OffsetZ and the Num5 assignments would make
                // drawers overlap or leave gaps.
                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "5";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            // The tall drawers start at the same base height as the short stack would for Num10 =
            // 0. Their Height of 10 matches OffsetZ 10 and the Num10 * 10 lift applied to Drawers,
            // so the two arrays meet exactly.
            Helper.AddComponent<ArrayComponent>(product, arrayComponent =>
            {
                arrayComponent.Name = "BaseDrawers";
                arrayComponent.ProductName = "Cabinet.Drawer";
                arrayComponent.X = "0";
                arrayComponent.Y = "0";
                // This is the same base offset used in Drawers but without the Num10 term, because
                // this array is the one that term accounts for.
                arrayComponent.Z = "0.5 + 1.75 + 0.125";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "true";
                // Models 1 and 3 set Num10 to 0, which leaves this array with no copies.
                arrayComponent.ArrayCount = "Num10";
                arrayComponent.OffsetX = "0";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "10";
                arrayComponent.PropertyName = null;

                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Width";
                    propertyRef.Value = "Width";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "Depth";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "10";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, (PropertyRef propertyRef) =>
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            });

            // The Cabinet.Key child sits 1 below the cabinet's top surface (0.5 + Height) and is
            // rotated 90 about X. Its Z follows Height, so it moves with the Model.
            Helper.AddComponent<ReferenceComponent>(product, referenceComponent =>
            {
                referenceComponent.Name = "Key";
                referenceComponent.ProductName = "Cabinet.Key";
                referenceComponent.X = "Width / 2";
                referenceComponent.Y = "0";
                // For Model 4 this gives 0.5 + 39 - 1 = 38.5, inside the Top panel, which spans
                // 37.375 to 39.5.
                referenceComponent.Z = "0.5 + Height - 1";
                referenceComponent.XRot = "90";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            });

            // The four levelers sit at Z 0, under the 0.5 gap left below the Base. Each is inset 1
            // from a corner of the Width by Depth footprint.
            Helper.AddComponent<ReferenceComponent>(product, referenceComponent =>
            {
                referenceComponent.Name = "Leveler1";
                referenceComponent.ProductName = "Cabinet.Leveler";
                referenceComponent.X = "1";
                referenceComponent.Y = "1";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            });

            Helper.AddComponent<ReferenceComponent>(product, referenceComponent =>
            {
                referenceComponent.Name = "Leveler2";
                referenceComponent.ProductName = "Cabinet.Leveler";
                // For Width 36 this is X 35. Levelers 2 and 4 use the same expression, so all four
                // corners track Width and Depth.
                referenceComponent.X = "Width - 1";
                referenceComponent.Y = "1";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            });

            Helper.AddComponent<ReferenceComponent>(product, referenceComponent =>
            {
                referenceComponent.Name = "Leveler3";
                referenceComponent.ProductName = "Cabinet.Leveler";
                referenceComponent.X = "1";
                // For Depth 18 this is Y 17, matching Leveler4.
                referenceComponent.Y = "Depth - 1";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            });

            Helper.AddComponent<ReferenceComponent>(product, referenceComponent =>
            {
                referenceComponent.Name = "Leveler4";
                referenceComponent.ProductName = "Cabinet.Leveler";
                referenceComponent.X = "Width - 1";
                referenceComponent.Y = "Depth - 1";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            });

            // The top view draws the carcass footprint. It uses the same Width - 0.375 as the 3D
            // Base and Top cubes, so the plan matches the solid model.
            Helper.AddElement2D(product.Top.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Cabinet";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                // For Width 48 the drawn width is 47.625.
                rectangleElement2D.Width = "Width - 0.375";
                rectangleElement2D.Height = "Depth";
            });

            // The horizontal dimension runs along the footprint's width and sits at Y = Depth, the
            // far edge of the rectangle. Its Height of 10 is a property of the dimension element
            // itself, not of the cabinet.
            Helper.AddElement2D(product.Top.Elements, (DimensionHorizontalElement2D dimensionHorizontalElement2D) =>
            {
                dimensionHorizontalElement2D.Name = "DimensionH";
                dimensionHorizontalElement2D.Condition = "true";
                dimensionHorizontalElement2D.X = "0";
                dimensionHorizontalElement2D.Y = "Depth";
                dimensionHorizontalElement2D.Angle = "0";
                dimensionHorizontalElement2D.Width = "Width - 0.375";
                dimensionHorizontalElement2D.Height = "10";
            });

            Helper.AddElement2D(product.Top.Elements, (DimensionVerticalElement2D dimensionVerticalElement2D) =>
            {
                dimensionVerticalElement2D.Name = "DimensionV";
                dimensionVerticalElement2D.Condition = "true";
                dimensionVerticalElement2D.X = "0";
                dimensionVerticalElement2D.Y = "0";
                dimensionVerticalElement2D.Angle = "0";
                dimensionVerticalElement2D.Width = "Depth";
                dimensionVerticalElement2D.Height = "10";
            });

            // The front elevation stacks Base, Left and Right sides, and Top with the same Y
            // offsets as the 3D cubes. Any change to those offsets has to be made in both places.
            Helper.AddElement2D(product.Front.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Base";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width - 0.375";
                rectangleElement2D.Height = "1.75";
            });

            // The side panels start above the base and stop below the top: Height - 1.75 - 2.125.
            // For Height 29 that is 25.125, from 2.25 up to 27.375.
            Helper.AddElement2D(product.Front.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Left";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + 1.75";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "0.625";
                rectangleElement2D.Height = "Height - 1.75 - 2.125";
            });

            // The right panel's X of Width - 1 and width 0.625 put its outer edge at Width -
            // 0.375, flush with the Base and Top widths.
            Helper.AddElement2D(product.Front.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Right";
                // This X must stay in step with the Right cube and the Back cube's width. Those
                // three values together keep the back panel exactly between the two sides.
                rectangleElement2D.X = "Width - 1";
                rectangleElement2D.Y = "0.5 + 1.75";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "0.625";
                rectangleElement2D.Height = "Height - 1.75 - 2.125";
            });

            // The top panel begins at 0.5 + Height - 2.125 and is 2.125 tall, so the cabinet's top
            // surface is at 0.5 + Height. For Model 0 it spans 27.375 to 29.5.
            Helper.AddElement2D(product.Front.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Top";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + Height - 2.125";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width - 0.375";
                rectangleElement2D.Height = "2.125";
            });

            // The front dimensions repeat the top view's width measure and measure Height
            // vertically from 0.5, the underside of the base.
            Helper.AddElement2D(product.Front.Elements, (DimensionHorizontalElement2D dimensionHorizontalElement2D) =>
            {
                dimensionHorizontalElement2D.Name = "Dimension H";
                dimensionHorizontalElement2D.Condition = "true";
                dimensionHorizontalElement2D.X = "0";
                dimensionHorizontalElement2D.Y = "Height";
                dimensionHorizontalElement2D.Angle = "0";
                dimensionHorizontalElement2D.Width = "Width - 0.375";
                dimensionHorizontalElement2D.Height = "5";
            });

            Helper.AddElement2D(product.Front.Elements, (DimensionVerticalElement2D dimensionVerticalElement2D) =>
            {
                dimensionVerticalElement2D.Name = "Dimension V";
                dimensionVerticalElement2D.Condition = "true";
                dimensionVerticalElement2D.X = "0";
                dimensionVerticalElement2D.Y = "0.5";
                dimensionVerticalElement2D.Angle = "0";
                dimensionVerticalElement2D.Width = "Height";
                dimensionVerticalElement2D.Height = "10";
            });

            // The side elevation reuses the front's vertical layout but spans Depth horizontally.
            // Only one side panel is drawn, because both sides overlap in this view.
            Helper.AddElement2D(product.Side.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Base";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "1.75";
            });

            Helper.AddElement2D(product.Side.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Left";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + 1.75";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "Height - 1.75 - 2.125";
            });

            Helper.AddElement2D(product.Side.Elements, (RectangleElement2D rectangleElement2D) =>
            {
                rectangleElement2D.Name = "Top";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + Height - 2.125";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "2.125";
            });

            // The side dimensions measure Depth horizontally and Height vertically from 0.5. The
            // vertical one is 5 here, while the front view uses 10.
            Helper.AddElement2D(product.Side.Elements, (DimensionHorizontalElement2D dimensionHorizontalElement2D) =>
            {
                dimensionHorizontalElement2D.Name = "Dimension H";
                dimensionHorizontalElement2D.Condition = "true";
                dimensionHorizontalElement2D.X = "0";
                dimensionHorizontalElement2D.Y = "Height";
                dimensionHorizontalElement2D.Angle = "0";
                dimensionHorizontalElement2D.Width = "Depth";
                dimensionHorizontalElement2D.Height = "5";
            });

            Helper.AddElement2D(product.Side.Elements, (DimensionVerticalElement2D dimensionVerticalElement2D) =>
            {
                dimensionVerticalElement2D.Name = "Dimension V";
                dimensionVerticalElement2D.Condition = "true";
                dimensionVerticalElement2D.X = "0";
                dimensionVerticalElement2D.Y = "0.5";
                dimensionVerticalElement2D.Angle = "0";
                dimensionVerticalElement2D.Width = "Height";
                dimensionVerticalElement2D.Height = "5";
            });

            // The 3D model builds the carcass from five cubes: Base, Left, Right, Back and Top.
            // They use the same X, Z, Width and Height expressions as the front view and take
            // their depth from Depth, so the three views and the solid stay consistent.
            Helper.AddElement3D(product.ThreeD.Elements, (CubeElement3D cubeElement3D) =>
            {
                cubeElement3D.Name = "Base";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0.5";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "Width - 0.375";
                cubeElement3D.Height = "1.75";
                cubeElement3D.Depth = "Depth";
                cubeElement3D.Material = "Color";
            });

            Helper.AddElement3D(product.ThreeD.Elements, (CubeElement3D cubeElement3D) =>
            {
                cubeElement3D.Name = "Left";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0.5 + 1.75";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "0.625";
                cubeElement3D.Height = "Height - 1.75 - 2.125";
                cubeElement3D.Depth = "Depth";
                cubeElement3D.Material = "Color";
            });

            Helper.AddElement3D(product.ThreeD.Elements, (CubeElement3D cubeElement3D) =>
            {
                cubeElement3D.Name = "Right";
                cubeElement3D.X = "Width - 1";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0.5 + 1.75";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "0.625";
                cubeElement3D.Height = "Height - 1.75 - 2.125";
                cubeElement3D.Depth = "Depth";
                cubeElement3D.Material = "Color";
            });

            // The back panel fills the space between the side panels. Its X starts at the left
            // panel's inner face, 0.625.
            Helper.AddElement3D(product.ThreeD.Elements, (CubeElement3D cubeElement3D) =>
            {
                cubeElement3D.Name = "Back";
                cubeElement3D.X = "0.625";
                // Y is Depth - 0.625 with depth 0.625, so the back's rear face lies on Depth, the
                // same plane as the sides' rear faces.
                cubeElement3D.Y = "Depth - 0.625";
                cubeElement3D.Z = "0.5 + 1.75";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                // Width - 1.625 starts at 0.625 and ends at Width - 1, the X where the Right cube
                // begins. For Width 36 the back is 34.375 wide.
                cubeElement3D.Width = "Width - 1.625";
                cubeElement3D.Height = "Height - 1.75 - 2.125";
                cubeElement3D.Depth = "0.625";
                cubeElement3D.Material = "Color";
            });

            // The Top cube matches the front and side views' Top rectangle. It also shows where
            // the drawer stacks must end, 0.5 + Height - 2.125.
            Helper.AddElement3D(product.ThreeD.Elements, (CubeElement3D cubeElement3D) =>
            {
                cubeElement3D.Name = "Top";
                cubeElement3D.X = "0";
                cubeElement3D.Y = "0";
                cubeElement3D.Z = "0.5 + Height - 2.125";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "Width - 0.375";
                cubeElement3D.Height = "2.125";
                cubeElement3D.Depth = "Depth";
                cubeElement3D.Material = "Color";
            });

            // Each quote line has a condition matching one Model value, so exactly one line
            // applies for Models 0 to 4 and none for any other value.
            Helper.AddQuoteLineRef(product.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "UTL.000.290.02";
                quoteLineRef.Color = "Color";
                // The braces hold expressions that are evaluated and formatted with the 8TH
                // specifier before they are placed in the product code. For Width 42 the first
                // placeholder receives 41.625, and for Depth 18 the second receives 18.
                quoteLineRef.Product = "UTL.000.290.{Width - 0.375:8TH}.{Depth:8TH}.02";
                quoteLineRef.Quantity = "1";
                // This condition must stay aligned with the Model operation that sets Height 29,
                // Num10 1 and Num5 3.
                quoteLineRef.Condition = "Model == 0";
            });

            Helper.AddQuoteLineRef(product.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "UTL.000.290.03";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.290.{Width - 0.375:8TH}.{Depth:8TH}.03";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 1";
            });

            Helper.AddQuoteLineRef(product.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "UTL.000.340.02";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.340.{Width - 0.375:8TH}.{Depth:8TH}.02";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 2";
            });

            Helper.AddQuoteLineRef(product.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "UTL.000.340.04";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.340.{Width - 0.375:8TH}.{Depth:8TH}.04";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 3";
            });

            Helper.AddQuoteLineRef(product.QuoteLines, quoteLineRef =>
            {
                quoteLineRef.Name = "UTL.000.390.02";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.390.{Width - 0.375:8TH}.{Depth:8TH}.02";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 4";
            });

            // The caller receives the finished definition. No validation runs here, so expression
            // or name mismatches only show up when the definition is evaluated.
            return product;
        }
    }
}
