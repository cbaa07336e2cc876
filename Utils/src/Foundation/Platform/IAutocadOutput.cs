namespace Foundation.Platform;

using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Collects 2D shapes and text and writes them to a CAD file.
/// </summary>
public interface IAutocadOutput
{
    void AddLine(float x1, float y1, float x2, float y2);

    void AddPolygon(IList<PointF> points);

    void AddPolyline(IList<PointF> points);

    void AddRect(float x, float y, float width, float height);

    void AddText(float x, float y, string text, float textHeight);

    void Clear();

    void Save(string filename);
}
