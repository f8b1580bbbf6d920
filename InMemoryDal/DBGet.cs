/*
 * Reads one named column from a data record and turns SQL NULL into a fixed default instead of
 * throwing: 0, an empty string, Guid.Empty, false, DateTime.MinValue, or null for the nullable
 * date. Each method finds the column ordinal by name, checks IsDBNull, then calls the typed
 * getter, so an unknown column name or a stored type that doesn't match the getter still throws.
 */
using System;
using System.Text;
using System.Data;

namespace InMemoryDal
{
	public class DBGet
	{
		public static int Int32(IDataRecord  dr,string columnName)
		{
			             
            int ordinal=dr.GetOrdinal(columnName);
			if (dr.IsDBNull(ordinal))
				return 0;
			return dr.GetInt32(ordinal);
		}

		public static string String(IDataRecord  dr,string columnName)
		{
			             
            int ordinal=dr.GetOrdinal(columnName);
			if (dr.IsDBNull(ordinal))
				return string.Empty;
			return dr.GetString(ordinal);
		}

        public static Guid Guid(IDataRecord dr, string columnName)
		{
			             
            int ordinal = dr.GetOrdinal(columnName);
			if (dr.IsDBNull(ordinal))
                return System.Guid.Empty;
			return dr.GetGuid(ordinal);
		}

        public static bool Bool(IDataRecord dr, string columnName)
        {

            int ordinal = dr.GetOrdinal(columnName);
            if (dr.IsDBNull(ordinal))
                return false;
            return dr.GetBoolean(ordinal);
        }

        /// <summary>
        /// Reads a text column as a flag that is true only when the value is exactly "S",
        /// case-sensitive; NULL and any other string, such as "s" or "N", give false.
        /// </summary>
        public static bool BoolSN(IDataRecord dr, string columnName)
        {

            int ordinal = dr.GetOrdinal(columnName);
            if (dr.IsDBNull(ordinal))
                return false;
            string v = dr.GetString(ordinal);
            if (v == "S") return true;
            return false;
        }

        public static DateTime DateTime(IDataRecord dr, string columnName)
        {

            int ordinal = dr.GetOrdinal(columnName);
            if (dr.IsDBNull(ordinal))
                return System.DateTime.MinValue;
            return dr.GetDateTime(ordinal);
        }

        public static DateTime? DateTimeNullable(IDataRecord dr, string columnName)
        {

            int ordinal = dr.GetOrdinal(columnName);
            if (dr.IsDBNull(ordinal))
                return null;
            return dr.GetDateTime(ordinal);
        }
	}
}
