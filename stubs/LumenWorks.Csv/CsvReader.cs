// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (the LumenWorks CSV reader library), which no
// package registry here serves. It holds only the constructors and members that
// Miritix.Jlf.Data.JlfDataReader calls. The CSV parsing (delimiter, quotes, escapes, comments,
// trimming) is handed on to CsvHelper's CsvParser (CsvHelper 33.1.0, tried and working under Mono).
// Every field is text: the typed getters convert it with the invariant culture, and an empty field
// counts as DBNull. Without headers the fields are named Column0, Column1, ...
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader
    {
        const int DefaultBufferSize = 4096;
        CsvParser parser;
        bool hasHeaders;
        string[] headers;
        string[] record;
        bool closed;

        public CsvReader(TextReader reader, bool hasHeaders)
            : this(reader, hasHeaders, ',', DefaultBufferSize)
        { }

        public CsvReader(TextReader reader, bool hasHeaders, int bufferSize)
            : this(reader, hasHeaders, ',', bufferSize)
        { }

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
            : this(reader, hasHeaders, delimiter, DefaultBufferSize)
        { }

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, int bufferSize)
            : this(reader, hasHeaders, delimiter, '"', '"', '\0', false, bufferSize)
        { }

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces)
            : this(reader, hasHeaders, delimiter, quote, escape, comment, trimSpaces, DefaultBufferSize)
        { }

        /// <summary>
        /// A comment character of '\0' means that no line is a comment.
        /// </summary>
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces, int bufferSize)
        {
            this.hasHeaders = hasHeaders;
            CsvConfiguration config = new CsvConfiguration(CultureInfo.InvariantCulture);
            config.HasHeaderRecord = hasHeaders;
            config.Delimiter = delimiter.ToString();
            config.Quote = quote;
            config.Escape = escape;
            config.AllowComments = comment != '\0';
            if (config.AllowComments)
            {
                config.Comment = comment;
            }
            config.TrimOptions = trimSpaces ? TrimOptions.Trim : TrimOptions.None;
            config.BufferSize = bufferSize;
            parser = new CsvParser(reader, config);
        }

        /// <summary>
        /// Moves to the next record; with headers, the first record read is taken as the field names.
        /// </summary>
        public bool Read()
        {
            if (hasHeaders && headers == null)
            {
                if (!parser.Read())
                {
                    return false;
                }
                headers = parser.Record;
            }
            record = parser.Read() ? parser.Record : null;
            return record != null;
        }

        /// <summary>
        /// Closes the parser and the TextReader it reads.
        /// </summary>
        public void Close()
        {
            parser.Dispose();
            closed = true;
        }

        public bool IsClosed
        {
            get { return closed; }
        }

        public int Depth
        {
            get { return 0; }
        }

        public int RecordsAffected
        {
            get { return -1; }
        }

        /// <summary>
        /// A CSV text holds a single result set.
        /// </summary>
        public bool NextResult()
        {
            return false;
        }

        public int FieldCount
        {
            get { return headers != null ? headers.Length : record != null ? record.Length : 0; }
        }

        public string this[int field]
        {
            get { return record[field]; }
        }

        public string this[string field]
        {
            get { return record[GetOrdinal(field)]; }
        }

        public string GetName(int i)
        {
            return headers != null ? headers[i] : "Column" + i;
        }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
            {
                if (GetName(i) == name)
                {
                    return i;
                }
            }
            throw new ArgumentException("no field named " + name, "name");
        }

        public Type GetFieldType(int i)
        {
            return typeof(string);
        }

        public string GetDataTypeName(int i)
        {
            return typeof(string).Name;
        }

        public DataTable GetSchemaTable()
        {
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            for (int i = 0; i < FieldCount; i++)
            {
                schema.Rows.Add(GetName(i), i, GetFieldType(i));
            }
            return schema;
        }

        public bool IsDBNull(int i)
        {
            return string.IsNullOrEmpty(record[i]);
        }

        public object GetValue(int i)
        {
            return IsDBNull(i) ? (object)DBNull.Value : record[i];
        }

        public int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
            {
                values[i] = GetValue(i);
            }
            return n;
        }

        public string GetString(int i)
        {
            return record[i];
        }

        public bool GetBoolean(int i)
        {
            return bool.Parse(record[i]);
        }

        public byte GetByte(int i)
        {
            return byte.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public char GetChar(int i)
        {
            return record[i][0];
        }

        public short GetInt16(int i)
        {
            return short.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public int GetInt32(int i)
        {
            return int.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public long GetInt64(int i)
        {
            return long.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public float GetFloat(int i)
        {
            return float.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public double GetDouble(int i)
        {
            return double.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public decimal GetDecimal(int i)
        {
            return decimal.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public DateTime GetDateTime(int i)
        {
            return DateTime.Parse(record[i], CultureInfo.InvariantCulture);
        }

        public Guid GetGuid(int i)
        {
            return new Guid(record[i]);
        }

        /// <summary>
        /// Copies characters of the field from fieldOffset; with a null buffer, returns the field's length.
        /// </summary>
        public long GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length)
        {
            string field = record[i];
            if (buffer == null)
            {
                return field.Length;
            }
            int n = Math.Max(0, Math.Min(length, field.Length - (int)fieldOffset));
            field.CopyTo((int)fieldOffset, buffer, bufferOffset, n);
            return n;
        }

        /// <summary>
        /// A field is text, so it cannot be read as bytes.
        /// </summary>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            throw new InvalidCastException("a CSV field is text, not bytes");
        }

        /// <summary>
        /// Yields the remaining records, one array of fields each.
        /// </summary>
        public IEnumerator<string[]> GetEnumerator()
        {
            while (Read())
            {
                yield return record;
            }
        }
    }
}
