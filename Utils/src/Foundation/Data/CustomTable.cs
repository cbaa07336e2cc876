using System.Data;

namespace Foundation.Data
{
    public class CustomTable : DataTable
    {
        /// <summary>
        /// Tab-separated text. The first line holds the column names and each later line holds one
        /// row.
        /// </summary>
        public void Import(string input)
        {
            // Clear drops rows only, so the columns are cleared as well before the header names
            // are added.
            Clear();
            Columns.Clear();
            string[] lines = input.Split('\n');
            foreach (string column in Trim(lines[0].Split('\t')))
            {
                Columns.Add(column);
            }
            // The last line is skipped only when it is empty, as it is when the text ends with a
            // newline.
            for (int i = 1; i < lines.Length; i++)
            {
                if (i == lines.Length - 1 && lines[i].Trim().Length == 0)
                {
                    continue;
                }
                Rows.Add(Trim(lines[i].Split('\t')));
            }
        }

        private string[] Trim(string[] lines)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                // Removes the carriage return left by CRLF line breaks and a leading byte-order
                // mark.
                lines[i] = lines[i].Trim(' ', '\t', '\r', '\n', '\uFEFF');
            }
            return lines;
        }
    }
}
