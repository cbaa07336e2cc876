namespace Foundation.Canvas
{
    /// <summary>
    /// Smoothing of the lines a surface draws.
    /// </summary>
    public enum QualityLevel
    {
        Normal,
        High,
        // The same two levels under the names the shelving drawings use.
        Draft = Normal,
        Simplified = Normal,
        Final = High,
        Detailed = High
    }
}
