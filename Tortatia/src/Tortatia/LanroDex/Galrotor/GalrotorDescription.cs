/*
 * Holds an old and a new item code with English and French texts, and BaseDescription and
 * DimDescription return the text that matches the current document culture.
 */
using Foundation;

namespace Tortatia.MoSystems.Galrotor
{
    public struct GalrotorDescription
    {
        public bool NewDescription;
        public string OldCode;
        public string NewCode;

        public string BaseDescriptionEnglish;
        public string BaseDescriptionFrench;
        public string BaseDescription
        {
            get
            {
                // Only "fr" selects French; "en" and any other culture return the English text,
                // which is null if it was never set.
                switch (Foundation.Globalization.GetDocumentCulture())
                {
                    case "en":
                        return BaseDescriptionEnglish;
                    case "fr":
                        return BaseDescriptionFrench;
                }
                return BaseDescriptionEnglish;
            }
        }

        public string DimDescriptionEnglish;
        public string DimDescriptionFrench;
        public string DimDescription
        {
            get
            {
                switch (Foundation.Globalization.GetDocumentCulture())
                {
                    case "en":
                        return DimDescriptionEnglish;
                    case "fr":
                        return DimDescriptionFrench;
                }
                return DimDescriptionEnglish;
            }
        }
    }
}
