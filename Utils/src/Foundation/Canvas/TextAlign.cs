namespace Foundation.Canvas
{
    /// <summary>
    /// Side of the text box that sits on the anchor point; the other names are the same sides as
    /// the CAD and designer drawings call them.
    /// </summary>
    public enum TextAlign
    {
        Left,
        Center,
        Right,
        Top,
        Bottom,
        Begin = Left,
        Middle = Center,
        End = Right,
        Baseline = Bottom,
        MiddleCenter = Center,
        TopLeft = Left,
        BottomLeft = Bottom,
        Minimum = Left,
        Maximum = Top,
        // The same alignments under the other names the shelving drawings use.
        Start = Left,
        START = Left,
        NearLeft = Left,
        NearRight = Right,
        CENTER = Center,
        BOTTOM = Bottom
    }
}
