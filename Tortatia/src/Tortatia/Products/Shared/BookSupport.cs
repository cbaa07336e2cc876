/*
 * Describes a book support item from its code: Image loads one fixed resource on every get, and
 * Description builds a localized label.
 */
using Foundation;
using System.Drawing;
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    public class BookSupport
    {
        private readonly string Code;
        public Image Image
        {
            get
            {
                return PackageManager.Instance.GetImage("Tortatia/Resources/BookSupport.png");
            }
        }

        public string Description
        {
            get
            {
                // The doubled braces survive this Format as {0}. If the text comes back unchanged,
                // the result is the code, a line break and BOOK SUPPORT (QTY: {0}), ready to be
                // formatted again with a quantity.
                return string.Format(Globalization.GetDocumentText("{0}{1}BOOK SUPPORT (QTY: {{0}})"), Code, "\r\n");
            }
        }

        public BookSupport(string Code)
        {
            this.Code = Code;
        }
    }
}
