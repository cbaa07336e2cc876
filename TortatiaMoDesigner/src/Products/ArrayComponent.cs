using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// Repeats a referenced product either ArrayCount times or once per element of the array named
    /// by PropertyName, moving by the offsets between copies.
    /// </summary>
    public class ArrayComponent : IComponent
    {
        public ArrayComponent()
        {
            Condition = "true";
            X = "0";
            Y = "0";
            Z = "0";
            XRot = "0";
            YRot = "0";
            ZRot = "0";
            ArrayCount = "0";
            OffsetX = "0";
            OffsetY = "0";
            OffsetZ = "0";
            Properties = new List<PropertyRef>();
        }

        public string ProductName { get; set; }

        public string PropertyName { get; set; }

        public string Condition { get; set; }

        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }

        public string XRot { get; set; }
        public string YRot { get; set; }
        public string ZRot { get; set; }

        public string ArrayCount { get; set; }

        public string OffsetX { get; set; }
        public string OffsetY { get; set; }
        public string OffsetZ { get; set; }

        public List<PropertyRef> Properties { get; set; }

        public string Name { get; set; }

        private enum ViewEnum
        {
            Top,
            Front,
            Side,
            Isometric,
            ThreeD
        }

        public void DrawFront(IDrawer2D drawer)
        {
            Draw(drawer, ViewEnum.Front);
        }

        public void DrawTop(IDrawer2D drawer)
        {
            Draw(drawer, ViewEnum.Top);
        }

        public void DrawIsometric(IDrawer2D drawer)
        {
            Draw(drawer, ViewEnum.Isometric);
        }

        public void DrawThreeD(IDrawer3D drawer, ProductRef productRef)
        {
            Draw(drawer);
        }

        /// <summary>
        /// When PropertyName yields an array, it takes priority over ArrayCount; the condition is
        /// checked inside the property scope.
        /// </summary>
        public void Calculate(Quote quote)
        {
            var count = ArrayCount.IntegerValue();
            var array = PropertyName.ArrayValue();
            Properties.Process(() =>
            {
                if (!Condition.BooleanValue())
                {
                    return;
                }

                if (array == null)
                {
                    CalculateQuote(quote, count);
                    return;
                }
                CalculateQuote(quote, array);
            });
        }

        public void DrawSide(IDrawer2D drawer)
        {
            Draw(drawer, ViewEnum.Side);
        }

        public override string ToString()
        {
            return Name + " - ";
        }

        /// <summary>
        /// Each element is exposed to scripts as "item" before the nested properties are evaluated,
        /// so per-item expressions can read it.
        /// </summary>
        private void CalculateQuote(Quote quote, object[] array)
        {
            foreach (var item in array)
            {
                EngineContext.Current.SetVariableValue("item", item);
                Properties.Process(() =>
                {
                    var product = new ProductRef
                    {
                        ProductName = ProductName
                    };
                    product.Calculate(quote);
                    });
            }
        }

        /// <summary>
        /// A count of zero adds nothing to the quote; a negative count makes Enumerable.Range
        /// throw.
        /// </summary>
        private void CalculateQuote(Quote quote, int arrayCount)
        {
            var product = new ProductRef
            {
                ProductName = ProductName
            };
            // just repeat count times calculate the product.

            var range = Enumerable.Range(0, arrayCount);
            foreach (var _ in range)
            {
                product.Calculate(quote);
            }
        }

        /// <summary>
        /// Offsets are evaluated once, before the property scope, so they cannot depend on those
        /// properties in the count-based path.
        /// </summary>
        private void Draw(IDrawer2D drawer, ViewEnum view)
        {
            var count = ArrayCount.IntegerValue();
            var offsetX = OffsetX.DoubleValue();
            var offsetY = OffsetY.DoubleValue();
            var offsetZ = OffsetZ.DoubleValue();

            var array = PropertyName.ArrayValue();
            Properties.Process(() =>
            {
                if (!Condition.BooleanValue())
                {
                    return;
                }

                if (array == null)
                {
                    // Arguments are passed as X, Z, Y to match the parameter order of the
                    // overload.
                    Draw(drawer, view, count, offsetX, offsetZ, offsetY);
                    return;
                }

                Draw(drawer, view, array);
            });
        }

        /// <summary>
        /// Offsets are read again for each item so they can depend on "item". Translations
        /// accumulate between copies inside the outer Save/Restore.
        /// </summary>
        private void Draw(IDrawer2D drawer, ViewEnum view, object[] array)
        {
            drawer.Save();
            foreach (var item in array)
            {
                EngineContext.Current.SetVariableValue("item", item);
                Properties.Process(() =>
                {
                    var ox = OffsetX.DoubleValue();
                    var oy = OffsetY.DoubleValue();
                    var oz = OffsetZ.DoubleValue();

                    DrawReference(drawer, view);

                    // Each view maps the 3D offset onto its two screen axes: front X/Z, top X/Y,
                    // side Y/Z. Isometric draws all copies in place.
                    switch (view)
                    {
                        case ViewEnum.Front:
                            drawer.Translate(ox, oz);
                            break;
                        case ViewEnum.Top:
                            drawer.Translate(ox, oy);
                            break;
                        case ViewEnum.Side:
                            drawer.Translate(oy, oz);
                            break;
                    }
                });
            }
            drawer.Restore();
        }

        private void Draw(IDrawer2D drawer, ViewEnum view, int count, double offsetX, double offsetZ, double offsetY)
        {
            drawer.Save();
            var range = Enumerable.Range(0, count);
            foreach (var _ in range)
            {
                DrawReference(drawer, view);

                switch (view)
                {
                    case ViewEnum.Front:
                        drawer.Translate(offsetX, offsetZ);
                        break;
                    case ViewEnum.Top:
                        drawer.Translate(offsetX, offsetY);
                        break;
                    case ViewEnum.Side:
                        drawer.Translate(offsetY, offsetZ);
                        break;
                }
            }

            drawer.Restore();
        }

        private void Draw(IDrawer3D drawer)
        {
            var arrayCount = ArrayCount.IntegerValue();
            var offsetX = OffsetX.DoubleValue();
            var offsetY = OffsetY.DoubleValue();
            var offsetZ = OffsetZ.DoubleValue();

            var array = PropertyName.ArrayValue();
            Properties.Process(() =>
            {
                if (!Condition.BooleanValue())
                {
                    return;
                }

                if (array == null)
                {
                    DrawArray3D(drawer, arrayCount, offsetX, offsetY, offsetZ);
                    return;
                }

                Draw(drawer, array);
            });
        }

        private void Draw(IDrawer3D drawer, IEnumerable<object> array)
        {
            drawer.Save();
            foreach (var item in array)
            {
                EngineContext.Current.SetVariableValue("item", item);
                Properties.Process(() =>
                {
                    DrawReference3D(drawer);
                    var ox = OffsetX.DoubleValue();
                    var oy = OffsetY.DoubleValue();
                    var oz = OffsetZ.DoubleValue();
                    drawer.Translate(ox, oy, oz);
                });
            }
            drawer.Restore();
        }

        private void DrawArray3D(IDrawer3D drawer, int arrayCount, double offsetX, double offsetY, double offsetZ)
        {
            drawer.Save();
            for (var i = 0; i < arrayCount; i++)
            {
                DrawReference3D(drawer);
                drawer.Translate(offsetX, offsetY, offsetZ);
            }
            drawer.Restore();
        }

        /// <summary>
        /// The base position is applied inside its own Save/Restore, so only the array offsets
        /// accumulate between copies.
        /// </summary>
        private void DrawReference(IDrawer2D drawer, ViewEnum view)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();

            var product = new ProductRef
            {
                ProductName = ProductName
            };

            drawer.Save();
            switch (view)
            {
                case ViewEnum.Top:
                    drawer.Translate(x, y);
                    product.DrawTop(drawer);
                    break;
                case ViewEnum.Front:
                    drawer.Translate(x, z);
                    product.DrawFront(drawer);
                    break;
                case ViewEnum.Side:
                    drawer.Translate(y, z);
                    product.DrawSide(drawer);
                    break;
            }

            drawer.Restore();
        }

        private void DrawReference3D(IDrawer3D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();
            var xr = XRot.DoubleValue();
            var yr = YRot.DoubleValue();
            var zr = ZRot.DoubleValue();

            var product = new ProductRef
            {
                ProductName = ProductName
            };

            drawer.Save();
            drawer.Translate(x, y, z);
            drawer.RotateXyz(xr, yr, zr);
            product.DrawThreeD(drawer);
            drawer.Restore();
        }
    }
}
