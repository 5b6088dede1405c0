using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorleRio
{
    /// <summary>
    /// Collects column values and writes them as SQL text, strings quoted with inner quotes doubled.
    /// </summary>
    public class SqlHelper
    {
        public enum dbType { Oracle }

        private List<string> columns = new List<string>();
        private List<string> values = new List<string>();

        /// <summary>
        /// Only Oracle is written, so the type changes nothing yet.
        /// </summary>
        public SqlHelper(dbType type)
        {
        }

        public void Add(string column, object value)
        {
            columns.Add(column);
            if (value is string)
                values.Add("'" + ((string)value).Replace("'", "''") + "'");
            else
                values.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// For example "INSERT INTO T" gives "INSERT INTO T (A, B) VALUES (1, 'x')".
        /// </summary>
        public string BuildInsert(string prefix)
        {
            return prefix + " (" + String.Join(", ", columns) + ") VALUES (" + String.Join(", ", values) + ")";
        }
    }
}
