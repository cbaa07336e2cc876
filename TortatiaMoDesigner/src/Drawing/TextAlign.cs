namespace Tortatia.MoDesigner.Drawing
{
    /// <summary>
    /// Where a text sits relative to its anchor point; Center is another name for Middle.
    /// </summary>
    public enum TextAlign
    {
        Begin,
        Middle,
        End,
        Baseline,
        Top,
        Center = Middle
    }
}
