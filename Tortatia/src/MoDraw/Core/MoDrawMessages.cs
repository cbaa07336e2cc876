/*
 * Exposes localized message strings, looked up by key on every access so the text follows the
 * current language. A helper builds a two-line message from a product name and the canopy text.
 */
using Foundation;

namespace MoDraw.Core {
    public static class MoDrawMessages {
        public static string WoodTopNotProvided {
            get { return Globalization.GetDocumentText( "Message.WoodTopNotProvided" ); }
        }

        public static string WoodNotProvidedUI
        {
            // Unlike its neighbours, this one uses GetText rather than GetDocumentText.
            get { return Globalization.GetText("Message.WoodNotProvidedUI"); }
        }

        public static string WoodNotProvidedLegend {
            get { return Globalization.GetDocumentText("Message.WoodNotProvidedLegend"); }
        }
        public static string WoodNotProvidedWarning {
            get { return Globalization.GetDocumentText("Message.WoodNotProvidedWarning"); }
        }
        public static string CanopyTopWithWoodTop
        {
            get { return Globalization.GetDocumentText("Message.CanopyTopWithWoodTop"); }
        }


        /// <summary>
        /// Joins the product name and the canopy-with-wood-top text with a CRLF. For example,
        /// "Deck" gives "Deck\r\n" followed by that text.
        /// </summary>
        public static string GetWoodTopNotProvidedMessage( string product ) {
            return product + "\r\n" +
                CanopyTopWithWoodTop;
        }
    }
}
