namespace Tortatia.MoMoney.Products
{
    /// <summary>
    /// Formats of a generic product's values: the codes that FormatProvider maps to formatters,
    /// and the two description formats (numbers with superscript, letters).
    /// </summary>
    public enum FormatEnum
    {
        Format_0,
        Format_00,
        Format_000,
        Format_00_000,
        Format_000_000,
        Format_Value,
        Format_ValueFollowedBy2,
        Format_ValueFollowedBy4,
        Format_x10,
        Format_Measure,
        Format_8th,
        Format_00_8th,
        Format_0000_8th,
        Format_LengthCode,
        Format_NewTelletra,
        Format_NNDDD,
        Format_NNNDDD,
        Format_String,
        Format_StringXX,
        Format_StringXXXX,
        Format_IndexXX,
        Format_NumberWithSupNumber,
        Format_Letter
    }
}
