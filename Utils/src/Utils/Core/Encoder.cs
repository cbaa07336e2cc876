/*
 * Two-way string transform base; Hexa and Crypto are shared instances, so callers need not
 * construct encoders.
 */
using System.Text;

namespace Utils.Core
{
    public abstract class Encoder
    {
        public static readonly HexaEncoder Hexa = new HexaEncoder();
        public static readonly CryptoEncoder Crypto = new CryptoEncoder();

        public abstract string Decode(string text);

        public abstract string Encode(string text);
    }
}
