using System.Text;

namespace Utils.Core;

/// <summary>
///     Cryptographic Encoder.
///     Simple encoder that uses a transitive algorithm to encode and decode text.
/// </summary>
public class CryptoEncoder : Encoder
{
    /// <summary>
    /// Both methods restart from this seed on every call, so text encoded here decodes only with
    /// the same seed.
    /// </summary>
    private const int OriginalSeed = 87;
    public override string Decode(string text)
    {
        StringBuilder ResultValue = new();
        var Seed = OriginalSeed;
        // Null text gives an empty string, as in Encode.
        if (text == null) return ResultValue.ToString();
        // Positions run from 1 to text.Length. The mask with 255 means only the low byte of Seed
        // affects the result.
        for (var I = 1; I <= text.Length; I++)
        {
            _ = ResultValue.Append(GenericService.CharToString((GenericService.StringToAscii(GenericService.Mid(text, I, 1)) ^ Seed) & 255));
            // The seed grows by the decoded character, which is the plain character Encode added,
            // so both sides keep the same seed.
            Seed += GenericService.StringToAscii(GenericService.Mid(ResultValue.ToString(), I, 1));
        }
        return ResultValue.ToString();
    }
    /// <summary>
    ///     Encode a cryptographic string.
    ///     <P> This algorithm is recursive and generates a non visually identical encoded
    ///     string.
    /// </summary>
    /// <param name="text">String to encode.</param>
    /// <returns>Encoded string.</returns>
    public override string Encode(string text)
    {
        StringBuilder ResultValue = new();
        var Seed = OriginalSeed;
        if (text != null)
        {
            for (var I = 1; I <= text.Length; I++)
            {
                // A code of 65 becomes 65 ^ 87 = 22, and the seed moves to 87 + 65 = 152 for the
                // next character.
                _ = ResultValue.Append(GenericService.CharToString((GenericService.StringToAscii(GenericService.Mid(text, I, 1)) ^ Seed) & 255));
                Seed += GenericService.StringToAscii(GenericService.Mid(text, I, 1));
            }
        }
        return ResultValue.ToString();
    }
}
