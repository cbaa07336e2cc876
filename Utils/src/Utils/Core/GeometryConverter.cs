using System;
using System.Drawing;
using System.Linq;

namespace Utils.Core;

/// <summary>
///     Converts the float structures of the drawings (PointF, SizeF, RectangleF) to and from their
///     numbers, written as SingleConverter writes them and separated by ';'. They have no public
///     field, so the serializer stores them as basic values.
/// </summary>
public class GeometryConverter : AbstractConverter
{
    public override object FromText(string text, Type type)
    {
        var values = (text ?? "").Split(';').Select(SingleConverter.StringToSingle).Concat(new float[4]).ToArray();
        if (type == typeof(PointF))
            return new PointF(values[0], values[1]);
        if (type == typeof(SizeF))
            return new SizeF(values[0], values[1]);
        return new RectangleF(values[0], values[1], values[2], values[3]);
    }

    public override string ToText(object obj, Type type)
    {
        float[] values = obj switch
        {
            PointF point => new[] { point.X, point.Y },
            SizeF size => new[] { size.Width, size.Height },
            RectangleF rectangle => new[] { rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height },
            _ => new float[0],
        };
        return string.Join(";", values.Select(SingleConverter.SingleToString));
    }

    public override string ToText(string format, object obj, Type type)
    {
        return ToText(obj, type);
    }
}
