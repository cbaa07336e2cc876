/*
 * Translates text through a message table loaded from XML, keyed by the exact source text, with
 * one column per culture. Two cultures are kept in static state, and both start as "en". GetText
 * and SysString use the UI culture, while GetDocumentText and DocString use the document culture.
 * Until Load has run, every lookup returns its text unchanged. The default cultures are saved and
 * read back through RegistryService.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using Utils.Core;
using System.Xml;
using Foundation;

namespace Foundation
{
    public class Globalization
    {
        private const string MESSAGES_TABLE = "messages";
        private const string MSG_FIELD = "msg";
        public const string CULTURE_EN = "en";
        public const string CULTURE_FR = "fr";

        public static string GetCulture()
        {
            return Culture;
        }

        private static string DocumentCulture = CULTURE_EN;
        public static string GetDocumentCulture()
        {
            return DocumentCulture;
        }

        public static string GetDocumentText(string text)
        {
            return GetText(text, GetDocumentCulture());
        }

        public static string DocString(string value)
        {
            return GetDocumentText(value);
        }

        public static string SysString(string value)
        {
            return GetText(value);
        }

        public static string GetSystemCulture()
        {
            // Only "fr" maps to "fr-CA"; every other document culture, including unknown ones,
            // gives "en-CA".
            if (GetDocumentCulture() != CULTURE_FR)
            {
                return "en-CA";
            }
            return "fr-CA";
        }

        public static string GetText(string text)
        {
            return GetText(text, GetCulture());
        }

        public static string GetText(string text, string culture)
        {
            // Null, empty and whitespace-only text come back unchanged, as does any text without a
            // matching row.
            if (DataSet == null)
                return text;
            if (string.IsNullOrEmpty(text))
                return text;
            if (string.IsNullOrEmpty(text.Trim()))
                return text;

            // Single quotes are doubled for the DataTable filter syntax, so it's becomes msg =
            // 'it''s'.
            string query = "msg = '" + text.Replace("'", "''") + "'";
            // Load makes this table case sensitive, so "Open" and "open" are separate keys.
            DataRow[] rows = DataSet.Tables[MESSAGES_TABLE].Select(query);

            if (rows.Length == 0)
            {
                return text;
            }
            switch (culture)
            {
                case CULTURE_EN:
                   return rows[0][CULTURE_EN].ToString();
                case CULTURE_FR:
                    // An empty French cell falls back to the source text.
                    if (string.IsNullOrEmpty(rows[0][CULTURE_FR].ToString()))
                        return text;
                    return rows[0][CULTURE_FR].ToString();
                // Any other culture name is served from the English column.
                default:
                    return rows[0][CULTURE_EN].ToString();
            }
        }

        private static void AppendMissingMessage(string text)
        {
            string file = "C:\\Users\\jdoe\\source\\repos\\MoDraw\\Source\\Tortatia.MoDraw\\Resources\\MoDraw.message";
            XmlDocument doc = new XmlDocument();
            doc.Load(file);

            foreach (XmlElement item in doc.DocumentElement.GetElementsByTagName(MESSAGES_TABLE))
            {
                if (item.GetElementsByTagName(MSG_FIELD)[0].InnerText == text)
                {
                    return;
                }
            }

            var message = doc.CreateElement(MESSAGES_TABLE);
            var msg = doc.CreateElement(MSG_FIELD);
            msg.InnerText = text;
            var en = doc.CreateElement(CULTURE_EN);
            en.InnerText = text;
            var fr = doc.CreateElement(CULTURE_FR);
            fr.InnerText = text;

            message.AppendChild(msg);
            message.AppendChild(en);
            message.AppendChild(fr);
            doc.DocumentElement.AppendChild(message);
            doc.Save(file);
        }
        public static string GetDefaultCulture()
        {
            // Falls back to the current UI culture when no default has been saved.
            return RegistryService.GetSetting("MoDraw", "Parameters", "Culture", GetCulture());
        }

        public static void SetDefaultCulture(string culture)
        {
            RegistryService.SaveSetting("MoDraw", "Parameters", "Culture", culture);
        }

        public static string GetDefaultProjectCulture()
        {
            // Falls back to "en" when none has been saved.
            return RegistryService.GetSetting("MoDraw", "Parameters", "ProjectCulture", CULTURE_EN);
        }

        public static void SetDefaultProjectCulture(string culture)
        {
            RegistryService.SaveSetting("MoDraw", "Parameters", "ProjectCulture", culture);
        }

        /// <summary>
        /// The XML must define a messages table with msg, en and fr columns, as GetText reads them;
        /// each load replaces the previous table.
        /// </summary>
        public static void Load(byte[] content)
        {
            DataSet = new DataSet();
            DataSet.ReadXml(new MemoryStream(content));
            DataSet.Tables[MESSAGES_TABLE].CaseSensitive = true;
        }
        private static DataSet DataSet;

        private static string Culture = CULTURE_EN;
        public static void SetCulture(string culture)
        {
            Culture = culture;
        }

        public static void SetDocumentCulture(string culture)
        {
            DocumentCulture = culture;
        }

        public static string FormatCulture(string culture, string format, params object[] values)
        {
            // culture must be a name that CultureInfo.GetCultureInfo knows, such as "fr-CA", or it
            // throws CultureNotFoundException.
            return string.Format(CultureInfo.GetCultureInfo(culture), format, values);
        }

        public static string FormatMeasure(float value)
        {
            return UnitSystem.Measure.Format(value);
        }
    }

}
