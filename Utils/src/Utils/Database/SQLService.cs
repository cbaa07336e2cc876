/*
 * Quotes a string as an SQL literal: it's becomes 'it''s', and null becomes ''.
 */
namespace Utils.Database
{
  public class SQLService
  {
    public static string CreateString(string value)
    {
      if (value == null)
        return "''";
      return "'" + value.Replace("'", "''") + "'";
    }
  }
}
