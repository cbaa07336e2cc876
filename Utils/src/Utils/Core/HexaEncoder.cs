/*
 * Encodes each character as two uppercase hex digits of its low byte and decodes pairs back, so
 * "Hi" becomes "4869"; characters at or above 256 do not come back unchanged.
 */
using System;
using System.Text;

namespace Utils.Core
{
    public class HexaEncoder : Encoder
    {
        public override string Decode(string text)
        {
            try
            {
                var sb = new StringBuilder();
                if (string.IsNullOrEmpty(text))
                    return sb.ToString();

                // Reads two digits per character; an odd length makes the last Substring throw,
                // and the catch then turns the whole result into "".
                for (int i = 0; i <= text.Length - 1; i = i + 2)
                {
                    var s = text.Substring(i, 2);
                    sb.Append(GenericService.CharToString(GenericService.Unhex(s)));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public override string Encode(string text)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(text))
                foreach (char c in text.ToCharArray())
                    sb.Append(GoHex(GenericService.StringToAscii(c.ToString())));
            return sb.ToString();
        }

        private static string GoHex(int code)
        {
            return GenericService.Hex(code);
        }
    }
}
