/*
 * Exposes a DataRow's Code and Description columns as strings, returning empty strings when there
 * is no row. Num parses Code with int.Parse, which throws on non-numeric text.
 */
using System.Data;

namespace Foundation.Data
{
    public class EnumItem
    {
        private readonly DataRow Row;

        public int Num
        {
            get
            {
                return int.Parse(Code);
            }
        }

        public string Code
        {
            get { return this["Code"]; }
        }

        public string Description
        {
            get { return this["Description"]; }
        }

        public string this[string field]
        {
            get
            {
                if (Row == null)
                {
                    return "";
                }
                return Row[field].ToString();
            }
        }

        public EnumItem(DataRow row)
        {
            Row = row;
        }
    }
}
