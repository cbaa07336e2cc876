namespace Foundation.Windows
{
    /// <summary>
    /// The bordered strip that frames a group of controls; its border width is added to fixed
    /// layout rows.
    /// </summary>
    public static class Tape
    {
        public const int DefaultBorderWidth = 1;
    }
}
