namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Sizes of the option rows of the system views: one option row (a text box or combo box with
    /// its margin) is HeightOption high.
    /// </summary>
    public static class BulkFeedOptionView
    {
        public const int HeightOption = 30;
    }
}
