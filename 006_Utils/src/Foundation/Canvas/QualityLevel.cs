namespace Foundation.Canvas
{
    /// <summary>
    /// Smoothing of the lines a surface draws.
    /// </summary>
    public enum QualityLevel
    {
        Normal,
        High
    }
}
