/*
 * Presents CSV text as an ADO.NET DbDataReader by wrapping a LumenWorks CsvReader. Each
 * constructor builds that reader from the given TextReader and options, and nearly every member
 * forwards straight to it, so row advance, field conversion, names and schema all follow
 * CsvReader's rules. JlfCommandHandler uses the two-argument constructor with hasHeaders set to
 * false, both for table data files and for table-name listings. The first line of each source is
 * therefore returned as an ordinary row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Collections;
using System.Data;
using System.IO;
using LumenWorks.Framework.IO.Csv;

namespace Miritix.Jlf.Data
{
    public class JlfDataReader : DbDataReader
    {
        /// <summary>
        /// All reading state lives in this wrapped reader; this class keeps no cursor or buffer of
        /// its own.
        /// </summary>
        CsvReader csvReader;
        /// <summary>
        /// hasHeaders decides whether CsvReader takes the first record as column names instead of
        /// returning it as data.
        /// </summary>
        public JlfDataReader(TextReader reader, bool hasHeaders)
        {
            csvReader = new CsvReader(reader, hasHeaders);
        }

        /// <summary>
        /// bufferSize is passed through to CsvReader unchanged.
        /// </summary>
        public JlfDataReader(TextReader reader, bool hasHeaders, int bufferSize)
        {
            csvReader = new CsvReader(reader, hasHeaders, bufferSize);
        }

        public JlfDataReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            csvReader = new CsvReader(reader, hasHeaders, delimiter);
        }

        public JlfDataReader(TextReader reader, bool hasHeaders, char delimiter, int bufferSize)
        {
            csvReader = new CsvReader(reader, hasHeaders, delimiter, bufferSize);
        }

        /// <summary>
        /// The delimiter, quote, escape and comment characters and the trim flag go to CsvReader as
        /// given; this class checks none of them.
        /// </summary>
        public JlfDataReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces)
        {
            csvReader = new CsvReader(reader, hasHeaders, delimiter, quote, escape, comment, trimSpaces);
        }

        public JlfDataReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces, int bufferSize)
        {
            csvReader = new CsvReader(reader, hasHeaders, delimiter, quote, escape, comment, trimSpaces, bufferSize);
        }
        public override void Close()
        {
            csvReader.Close();
        }

        public override int Depth
        {
            get { return csvReader.Depth; }
        }

        public override int FieldCount
        {
            get { return csvReader.FieldCount; }
        }

        /// <summary>
        /// Typed getters leave the conversion of the current field's text to CsvReader and need a
        /// prior Read that returned true.
        /// </summary>
        public override bool GetBoolean(int ordinal)
        {
            return csvReader.GetBoolean(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return csvReader.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return csvReader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return csvReader.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return csvReader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return csvReader.GetDataTypeName(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return csvReader.GetDateTime(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return csvReader.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return csvReader.GetDouble(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            return csvReader.GetEnumerator();
        }

        public override Type GetFieldType(int ordinal)
        {
            return csvReader.GetFieldType(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return csvReader.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return csvReader.GetGuid(ordinal);
        }

        public override Int16 GetInt16(int ordinal)
        {
            return csvReader.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return csvReader.GetInt32(ordinal);
        }

        public override Int64 GetInt64(int ordinal)
        {
            return csvReader.GetInt64(ordinal);
        }

        public override string GetName(int ordinal)
        {
            return csvReader.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return csvReader.GetOrdinal(name);
        }

        public override DataTable GetSchemaTable()
        {
            return csvReader.GetSchemaTable();
        }

        public override string GetString(int ordinal)
        {
            return csvReader.GetString(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            return csvReader.GetValue(ordinal);
        }

        /// <summary>
        /// Fills values with the current record's fields and returns how many were copied, as the
        /// IDataRecord contract defines.
        /// </summary>
        public override int GetValues(object[] values)
        {
            return csvReader.GetValues(values);
        }

        public override bool HasRows
        {
            get { throw new Exception("Not supported"); }
        }

        public override bool IsClosed
        {
            get { return csvReader.IsClosed; }
        }

        public override bool IsDBNull(int ordinal)
        {
            return csvReader.IsDBNull(ordinal);
        }

        public override bool NextResult()
        {
            return csvReader.NextResult();
        }

        /// <summary>
        /// Returns false once the CSV text is exhausted; for an empty table-name listing the first
        /// call already returns false.
        /// </summary>
        public override bool Read()
        {
            return csvReader.Read();
        }

        public override int RecordsAffected
        {
            get { return csvReader.RecordsAffected; }
        }

        public override object this[string name]
        {
            get { return csvReader[name]; }
        }

        public override object this[int ordinal]
        {
            get { return csvReader[ordinal]; }
        }
    }
     
}
