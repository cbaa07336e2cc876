/*
 * Fills in a light-duty drawer cabinet's parts as formula strings: a drawer array, a key, four
 * levelers, plan, front and side 2D outlines with their dimensions, five solid panels, and five
 * quote lines chosen by Model. Each method sets properties on the object it receives and returns
 * nothing. None reads any field of its class, so the methods can run in any order. The formulas
 * name Width, Depth, Height, Color and Model and stay as text here. Every view keeps one layout: a
 * 0.5 lift, a 1.75 base, sides of Height - 1.75 - 2.125 and a 2.125 top, with full-width parts
 * Width - 0.375 wide.
 */
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    internal static partial class StandardProductsFactory
    {
        private sealed partial class l
        {
            /// <summary>
            /// Sets up the "BaseDrawers" array of "Cabinet.Drawer" parts, with the count given by
            /// the Num10 expression. The Z step of 10 between copies equals the Height of 10 handed
            /// to each drawer, so each drawer's top face lines up with the next one's Z.
            /// </summary>
            internal void va(Tortatia.MoDesigner.Products.ArrayComponent arrayComponent)
            {
                arrayComponent.Name = "BaseDrawers";
                arrayComponent.ProductName = "Cabinet.Drawer";
                arrayComponent.X = "0";
                arrayComponent.Y = "0";
                // The first drawer starts at 0.5 + 1.75 + 0.125 = 2.375, which is 0.125 above the
                // base's top face at 0.5 + 1.75 = 2.25 (see vy).
                arrayComponent.Z = "0.5 + 1.75 + 0.125";
                arrayComponent.XRot = "0";
                arrayComponent.YRot = "0";
                arrayComponent.ZRot = "0";
                arrayComponent.Condition = "true";
                arrayComponent.ArrayCount = "Num10";
                arrayComponent.OffsetX = "0";
                arrayComponent.OffsetY = "0";
                arrayComponent.OffsetZ = "10";
                arrayComponent.PropertyName = null;
                // Each delegate fills one PropertyRef with a Name and a Value. Width, Depth and
                // Color pass the cabinet's own values through by name, but Height is the literal
                // 10 and does not follow the cabinet's Height.
                Helper.AddPropertyRef(arrayComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Width";
                    propertyRef.Value = "Width";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Depth";
                    propertyRef.Value = "Depth";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Height";
                    propertyRef.Value = "10";
                });
                Helper.AddPropertyRef(arrayComponent.Properties, delegate(PropertyRef propertyRef)
                {
                    propertyRef.Name = "Color";
                    propertyRef.Value = "Color";
                });
            }

            /// <summary>
            /// Centres the "Cabinet.Key" part across the width at Width / 2, 1 below the top of the
            /// shell. With Height 30 its Z is 0.5 + 30 - 1 = 29.5, inside the top band that runs
            /// from 28.375 to 30.5. XRot of 90 gives it a quarter turn about X.
            /// </summary>
            internal void vf(Tortatia.MoDesigner.Products.ReferenceComponent referenceComponent)
            {
                referenceComponent.Name = "Key";
                referenceComponent.ProductName = "Cabinet.Key";
                referenceComponent.X = "Width / 2";
                referenceComponent.Y = "0";
                referenceComponent.Z = "0.5 + Height - 1";
                referenceComponent.XRot = "90";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            }

            /// <summary>
            /// The four leveler methods vg, vh, vi and vj differ only in Name, X and Y. Each is
            /// inset 1 from a corner of the footprint at Z 0, below the shell's 0.5 lift. For Width
            /// 36 and Depth 24 they sit at (1,1), (35,1), (1,23) and (35,23).
            /// </summary>
            internal void vg(Tortatia.MoDesigner.Products.ReferenceComponent referenceComponent)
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
            }

            /// <summary>
            /// Width - 1 mirrors Leveler1 across the width.
            /// </summary>
            internal void vh(Tortatia.MoDesigner.Products.ReferenceComponent referenceComponent)
            {
                referenceComponent.Name = "Leveler2";
                referenceComponent.ProductName = "Cabinet.Leveler";
                referenceComponent.X = "Width - 1";
                referenceComponent.Y = "1";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            }

            /// <summary>
            /// Depth - 1 mirrors Leveler1 along the depth.
            /// </summary>
            internal void vi(Tortatia.MoDesigner.Products.ReferenceComponent referenceComponent)
            {
                referenceComponent.Name = "Leveler3";
                referenceComponent.ProductName = "Cabinet.Leveler";
                referenceComponent.X = "1";
                referenceComponent.Y = "Depth - 1";
                referenceComponent.Z = "0";
                referenceComponent.XRot = "0";
                referenceComponent.YRot = "0";
                referenceComponent.ZRot = "0";
                referenceComponent.Condition = "true";
            }

            /// <summary>
            /// Both coordinates are mirrored, so this one sits diagonally opposite Leveler1.
            /// </summary>
            internal void vj(Tortatia.MoDesigner.Products.ReferenceComponent referenceComponent)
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
            }

            /// <summary>
            /// Plan outline: a Width - 0.375 by Depth rectangle at the origin, the same footprint
            /// as the Base and Top solids in vy and wc.
            /// </summary>
            internal void vk(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Cabinet";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width - 0.375";
                rectangleElement2D.Height = "Depth";
            }

            /// <summary>
            /// Plan width dimension placed along Y = Depth. It spans the same Width - 0.375 as the
            /// outline from vk, so the two stay equal when Width changes.
            /// </summary>
            internal void vl(Tortatia.MoDesigner.Products.DimensionHorizontalElement2D dimensionHorizontalElement2D)
            {
                dimensionHorizontalElement2D.Name = "DimensionH";
                dimensionHorizontalElement2D.Condition = "true";
                dimensionHorizontalElement2D.X = "0";
                dimensionHorizontalElement2D.Y = "Depth";
                dimensionHorizontalElement2D.Angle = "0";
                dimensionHorizontalElement2D.Width = "Width - 0.375";
                dimensionHorizontalElement2D.Height = "10";
            }

            /// <summary>
            /// Plan depth dimension. Its Width holds the Depth expression, which is the same length
            /// as the outline's Height in vk.
            /// </summary>
            internal void vm(Tortatia.MoDesigner.Products.DimensionVerticalElement2D dimensionVerticalElement2D)
            {
                dimensionVerticalElement2D.Name = "DimensionV";
                dimensionVerticalElement2D.Condition = "true";
                dimensionVerticalElement2D.X = "0";
                dimensionVerticalElement2D.Y = "0";
                dimensionVerticalElement2D.Angle = "0";
                dimensionVerticalElement2D.Width = "Depth";
                dimensionVerticalElement2D.Height = "10";
            }

            /// <summary>
            /// Front view: vn, vo, vp and vq draw the faces of the shell solids vy, vz, wa and wc
            /// with the same X and vertical numbers, where 2D Y stands for 3D Z. This base band
            /// runs from 0.5 to 2.25.
            /// </summary>
            internal void vn(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Base";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width - 0.375";
                rectangleElement2D.Height = "1.75";
            }

            internal void vo(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Left";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + 1.75";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "0.625";
                // The side height fills exactly the gap between the base and the top band. For
                // Height 30, 2.25 + 26.125 = 28.375, which is where vq's Top starts. Any Height
                // under 1.75 + 2.125 = 3.875 makes this value negative.
                rectangleElement2D.Height = "Height - 1.75 - 2.125";
            }

            internal void vp(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Right";
                // X of Width - 1 plus a width of 0.625 ends at Width - 0.375, the right edge of
                // the base and top. For Width 36 the panel spans 35 to 35.625.
                rectangleElement2D.X = "Width - 1";
                rectangleElement2D.Y = "0.5 + 1.75";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "0.625";
                rectangleElement2D.Height = "Height - 1.75 - 2.125";
            }

            internal void vq(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Top";
                rectangleElement2D.X = "0";
                // The top band runs from 0.5 + Height - 2.125 to 0.5 + Height, so the drawn shell
                // ends 0.5 above Height.
                rectangleElement2D.Y = "0.5 + Height - 2.125";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Width - 0.375";
                rectangleElement2D.Height = "2.125";
            }

            /// <summary>
            /// Front-view dimensions: vr spans Width - 0.375 at Y = Height, and vs covers Height
            /// starting from Y = 0.5, the lifted bottom of the base.
            /// </summary>
            internal void vr(Tortatia.MoDesigner.Products.DimensionHorizontalElement2D dimensionHorizontalElement2D)
            {
                dimensionHorizontalElement2D.Name = "Dimension H";
                dimensionHorizontalElement2D.Condition = "true";
                dimensionHorizontalElement2D.X = "0";
                dimensionHorizontalElement2D.Y = "Height";
                dimensionHorizontalElement2D.Angle = "0";
                dimensionHorizontalElement2D.Width = "Width - 0.375";
                dimensionHorizontalElement2D.Height = "5";
            }

            internal void vs(Tortatia.MoDesigner.Products.DimensionVerticalElement2D dimensionVerticalElement2D)
            {
                dimensionVerticalElement2D.Name = "Dimension V";
                dimensionVerticalElement2D.Condition = "true";
                dimensionVerticalElement2D.X = "0";
                dimensionVerticalElement2D.Y = "0.5";
                dimensionVerticalElement2D.Angle = "0";
                dimensionVerticalElement2D.Width = "Height";
                dimensionVerticalElement2D.Height = "10";
            }

            /// <summary>
            /// Side view: vt, vu and vv repeat the front view's base, side and top bands, but each
            /// spans Depth across. One full-depth side band stands in for both side panels.
            /// </summary>
            internal void vt(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Base";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "1.75";
            }

            internal void vu(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Left";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + 1.75";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "Height - 1.75 - 2.125";
            }

            internal void vv(Tortatia.MoDesigner.Products.RectangleElement2D rectangleElement2D)
            {
                rectangleElement2D.Name = "Top";
                rectangleElement2D.X = "0";
                rectangleElement2D.Y = "0.5 + Height - 2.125";
                rectangleElement2D.Rotation = "0";
                rectangleElement2D.Width = "Depth";
                rectangleElement2D.Height = "2.125";
            }

            /// <summary>
            /// Side-view dimensions match vr and vs with Depth in place of the cabinet width. vx
            /// has Height 5 where vs has 10.
            /// </summary>
            internal void vw(Tortatia.MoDesigner.Products.DimensionHorizontalElement2D dimensionHorizontalElement2D)
            {
                dimensionHorizontalElement2D.Name = "Dimension H";
                dimensionHorizontalElement2D.Condition = "true";
                dimensionHorizontalElement2D.X = "0";
                dimensionHorizontalElement2D.Y = "Height";
                dimensionHorizontalElement2D.Angle = "0";
                dimensionHorizontalElement2D.Width = "Depth";
                dimensionHorizontalElement2D.Height = "5";
            }

            internal void vx(Tortatia.MoDesigner.Products.DimensionVerticalElement2D dimensionVerticalElement2D)
            {
                dimensionVerticalElement2D.Name = "Dimension V";
                dimensionVerticalElement2D.Condition = "true";
                dimensionVerticalElement2D.X = "0";
                dimensionVerticalElement2D.Y = "0.5";
                dimensionVerticalElement2D.Angle = "0";
                dimensionVerticalElement2D.Width = "Height";
                dimensionVerticalElement2D.Height = "5";
            }

            /// <summary>
            /// Base solid: a Width - 0.375 by Depth slab 1.75 tall, lifted 0.5 so its top face lies
            /// at 2.25. Its Material uses the Color expression, as do the panels in vz, wa, wb and
            /// wc.
            /// </summary>
            internal void vy(Tortatia.MoDesigner.Products.CubeElement3D cubeElement3D)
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
            }

            /// <summary>
            /// Left panel, 0.625 thick and full depth, rising from the base's top at 2.25 to the
            /// bottom of the top slab.
            /// </summary>
            internal void vz(Tortatia.MoDesigner.Products.CubeElement3D cubeElement3D)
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
            }

            /// <summary>
            /// Right panel at X = Width - 1 with a thickness of 0.625, so its outer face lies at
            /// Width - 0.375, flush with the base and top. That leaves the same 0.375 margin before
            /// Width as every full-width part.
            /// </summary>
            internal void wa(Tortatia.MoDesigner.Products.CubeElement3D cubeElement3D)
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
            }

            /// <summary>
            /// Back panel fitted between the sides. It starts at X 0.625, the inner face of Left,
            /// and its width Width - 1.625 ends at Width - 1, the inner face of Right. A Y of Depth
            /// - 0.625 with a depth of 0.625 puts its rear face at Depth. For Width 36 it spans
            /// 0.625 to 35.
            /// </summary>
            internal void wb(Tortatia.MoDesigner.Products.CubeElement3D cubeElement3D)
            {
                cubeElement3D.Name = "Back";
                cubeElement3D.X = "0.625";
                cubeElement3D.Y = "Depth - 0.625";
                cubeElement3D.Z = "0.5 + 1.75";
                cubeElement3D.XRot = "0";
                cubeElement3D.YRot = "0";
                cubeElement3D.ZRot = "0";
                cubeElement3D.Width = "Width - 1.625";
                cubeElement3D.Height = "Height - 1.75 - 2.125";
                cubeElement3D.Depth = "0.625";
                cubeElement3D.Material = "Color";
            }

            /// <summary>
            /// Top slab, 2.125 thick, running from 0.5 + Height - 2.125 to 0.5 + Height and
            /// covering the same footprint as the base.
            /// </summary>
            internal void wc(Tortatia.MoDesigner.Products.CubeElement3D cubeElement3D)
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
            }

            /// <summary>
            /// Quote lines wd through wh each carry a condition on one Model value from 0 to 4. Any
            /// single Model matches at most one of them, and a Model outside 0 to 4 matches none.
            /// The Product text puts the expressions Width - 0.375 and Depth in braces with a :8TH
            /// suffix. Name repeats the Product's fixed parts without the size fields.
            /// </summary>
            internal void wd(Tortatia.MoDesigner.Products.QuoteLineRef quoteLineRef)
            {
                quoteLineRef.Name = "UTL.000.290.02";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.290.{Width - 0.375:8TH}.{Depth:8TH}.02";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 0";
            }

            /// <summary>
            /// Same template as wd except for the trailing .03, matched when Model is 1.
            /// </summary>
            internal void we(Tortatia.MoDesigner.Products.QuoteLineRef quoteLineRef)
            {
                quoteLineRef.Name = "UTL.000.290.03";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.290.{Width - 0.375:8TH}.{Depth:8TH}.03";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 1";
            }

            /// <summary>
            /// The middle code changes to 340, matched when Model is 2.
            /// </summary>
            internal void wf(Tortatia.MoDesigner.Products.QuoteLineRef quoteLineRef)
            {
                quoteLineRef.Name = "UTL.000.340.02";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.340.{Width - 0.375:8TH}.{Depth:8TH}.02";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 2";
            }

            /// <summary>
            /// Code 340 with trailing .04, matched when Model is 3.
            /// </summary>
            internal void wg(Tortatia.MoDesigner.Products.QuoteLineRef quoteLineRef)
            {
                quoteLineRef.Name = "UTL.000.340.04";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.340.{Width - 0.375:8TH}.{Depth:8TH}.04";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 3";
            }

            /// <summary>
            /// Code 390 with trailing .02, matched when Model is 4.
            /// </summary>
            internal void wh(Tortatia.MoDesigner.Products.QuoteLineRef quoteLineRef)
            {
                quoteLineRef.Name = "UTL.000.390.02";
                quoteLineRef.Color = "Color";
                quoteLineRef.Product = "UTL.000.390.{Width - 0.375:8TH}.{Depth:8TH}.02";
                quoteLineRef.Quantity = "1";
                quoteLineRef.Condition = "Model == 4";
            }
        }
    }
}
