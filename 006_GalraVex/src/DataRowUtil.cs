/*
 * Keeps a row's values in a dictionary keyed by column name, loaded from a DataRow, converted on
 * demand and written back later. ReadDataRow looks at each ItemAttribute on the type's properties
 * and copies the column named by its Key when the table has that column, turning DBNull into null.
 * WriteDataRow converts each held value to its column's DataType and turns null back into DBNull.
 * Write* methods go through Set, which marks Dirty, and Read* methods go through Get, which
 * returns null for an absent key so each reader falls back to its default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace GalraVex
{
    /// <summary>
    /// Holds the values of one DataRow by column name. ReadDataRow loads the columns that the
    /// type's [Item] properties name, the Read*/Write* methods work on the held values, and
    /// WriteDataRow stores them back. A transaction keeps a copy that RollbackTransaction restores.
    /// </summary>
    public class DataRowUtil
    {
        /// <summary>
        /// ReadDataRow never stores DBNull here; absent and null values are handled the same by
        /// readers.
        /// </summary>
        private Dictionary<string, object> dictValues = new Dictionary<string, object>();
        /// <summary>
        /// Snapshot taken by BeginTransaction; null whenever no transaction is open.
        /// </summary>
        private Dictionary<string, object> dictSaved;
        private bool bSavedDirty;

        public bool Dirty { get; set; }

        public void ReadDataRow(DataRow dr, Type t)
        {
            foreach (PropertyInfo pi in t.GetProperties())
            {
                foreach (ItemAttribute a in pi.GetCustomAttributes(typeof(ItemAttribute), true))
                {
                    if (dr.Table.Columns.Contains(a.Key))
                    {
                        // Storing under an existing key overwrites, so properties naming the same
                        // column share one value; columns missing from the table leave earlier
                        // values untouched.
                        dictValues[a.Key] = dr[a.Key] == DBNull.Value ? null : dr[a.Key];
                    }
                }
            }
            // A fresh load counts as clean even if it replaced held values.
            Dirty = false;
        }

        public void WriteDataRow(DataRow dr)
        {
            foreach (KeyValuePair<string, object> kv in dictValues)
            {
                // Skips keys with no matching column, such as one written through Write* under a
                // name the table lacks.
                if (!dr.Table.Columns.Contains(kv.Key)) continue;
                Type colType = dr.Table.Columns[kv.Key].DataType;
                object v = kv.Value;
                // Booleans go through ToBool so text such as "1" or "true" converts, which
                // Convert.ChangeType would reject for "1"; other types convert with the invariant
                // culture, so "1.5" reads the same under any locale.
                if (v == null) dr[kv.Key] = DBNull.Value;
                else if (colType == typeof(bool)) dr[kv.Key] = ToBool(v, false);
                else dr[kv.Key] = Convert.ChangeType(v, colType, CultureInfo.InvariantCulture);
            }
        }

        public void BeginTransaction()
        {
            // Copies the dictionary's entries but not the objects they refer to; a second call
            // replaces the earlier snapshot.
            dictSaved = new Dictionary<string, object>(dictValues);
            bSavedDirty = Dirty;
        }

        public void CommitTransaction()
        {
            dictSaved = null;
        }

        public void RollbackTransaction()
        {
            if (dictSaved == null) return;
            // Puts the snapshot dictionary itself back, restoring the values and Dirty flag as
            // they were at BeginTransaction; with no open transaction nothing changes.
            dictValues = dictSaved;
            Dirty = bSavedDirty;
            dictSaved = null;
        }

        /// <summary>
        /// Empties the values but leaves Dirty and any open snapshot as they are.
        /// </summary>
        public void Clear()
        {
            dictValues.Clear();
        }

        /// <summary>
        /// The copy gets its own dictionary and starts with no open transaction.
        /// </summary>
        public DataRowUtil Copy()
        {
            DataRowUtil u = new DataRowUtil();
            u.dictValues = new Dictionary<string, object>(dictValues);
            u.Dirty = Dirty;
            return u;
        }

        private object Get(string key)
        {
            object v;
            // A missing key and a stored null both come back as null, so readers cannot tell them
            // apart.
            return dictValues.TryGetValue(key, out v) ? v : null;
        }

        private void Set(string key, object value)
        {
            dictValues[key] = value;
            // Every write marks Dirty, even one that stores the value already held.
            Dirty = true;
        }

        public string ReadString(string key)
        {
            object v = Get(key);
            // The invariant culture keeps stored numbers free of locale separators, e.g. 1.5 reads
            // as "1.5".
            return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public void WriteString(string key, string value)
        {
            Set(key, value);
        }

        public bool ReadBool(string key, bool defaultValue)
        {
            return ToBool(Get(key), defaultValue);
        }

        public void WriteBool(string key, bool value)
        {
            Set(key, value);
        }

        public int ReadInt(string key, int defaultValue)
        {
            string s = ReadString(key);
            // Empty or absent text gives the default; other non-integer text such as "abc" or
            // "1.0" makes int.Parse throw.
            return string.IsNullOrEmpty(s) ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public void WriteInt(string key, int value)
        {
            Set(key, value);
        }

        public object ReadEnum(string key, Type enumType)
        {
            return ToEnum(Get(key), enumType);
        }

        /// <summary>
        /// Stored as the number of the value.
        /// </summary>
        public void WriteEnum(string key, object value)
        {
            // e.g. an enum value whose number is 2 is held as the int 2; ToEnum reads it back
            // because it parses numeric text.
            Set(key, Convert.ToInt32(value));
        }

        public static object ReadEnum(DataRow dr, string column, Type enumType)
        {
            // Reads straight from the row and ignores the held values; DBNull gives the enum's 0
            // value.
            return ToEnum(dr[column] == DBNull.Value ? null : dr[column], enumType);
        }

        public string[] ReadCsvString(string key)
        {
            return Split(key, ',');
        }

        public void WriteCsvString(string key, string[] value)
        {
            Set(key, value == null ? null : string.Join(",", value));
        }

        public string[] ReadTsvString(string key)
        {
            return Split(key, '\t');
        }

        public void WriteTsvString(string key, string[] value)
        {
            Set(key, value == null ? null : string.Join("\t", value));
        }

        public int[] ReadCsvInteger(string key)
        {
            string[] ss = Split(key, ',');
            // Each piece must be an integer; an empty piece, as in "1,,2", makes int.Parse throw.
            return ss == null ? null : Array.ConvertAll(ss, s => int.Parse(s, CultureInfo.InvariantCulture));
        }

        public void WriteCsvInteger(string key, int[] value)
        {
            // Joins the numbers' text, e.g. {1, 2, 3} is stored as "1,2,3".
            Set(key, value == null ? null : string.Join(",", value));
        }

        /// <summary>
        /// null when nothing is stored, an empty array for an empty string.
        /// </summary>
        private string[] Split(string key, char separator)
        {
            string s = ReadString(key);
            if (s == null) return null;
            // Splitting "" would give one empty element, hence the special case; "a,b" gives two
            // pieces and "a," gives "a" and "".
            return s.Length == 0 ? new string[0] : s.Split(separator);
        }

        private static bool ToBool(object v, bool defaultValue)
        {
            if (v == null) return defaultValue;
            if (v is bool) return (bool)v;
            // Anything not already a bool is read as text. "true" or "False" in any case goes
            // through bool.TryParse; otherwise the text is read as a whole number, where nonzero
            // is true: "0" is false, "2" is true, and text like "yes" throws.
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (s.Length == 0) return defaultValue;
            bool b;
            if (bool.TryParse(s, out b)) return b;
            return Convert.ToInt64(s, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>
        /// Takes a number or a value name; nothing stored gives the enum's 0 value.
        /// </summary>
        private static object ToEnum(object v, Type enumType)
        {
            string s = v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
            // Enum.Parse with ignoreCase accepts a value name in any case or numeric text such as
            // "2"; an unknown name throws.
            if (string.IsNullOrEmpty(s)) return Enum.ToObject(enumType, 0);
            return Enum.Parse(enumType, s, true);
        }
    }
}
