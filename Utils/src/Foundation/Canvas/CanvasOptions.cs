/*
 * Two display flags, comments and dimensions, that Hide and Show always set together. Main is a
 * shared instance, and separate instances can still be created.
 */
namespace Foundation.Canvas
{
    public class CanvasOptions
    {
        public static CanvasOptions Main = new CanvasOptions();
        public bool ShowComments = true;
        public bool ShowDimensions = true;

        public void Hide() 
        {
            ShowComments = false;
            ShowDimensions = false;
        }

        public void Show()
        {
            ShowComments = true;
            ShowDimensions = true;
        }
    }
}
