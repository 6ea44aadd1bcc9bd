using System.Data;
using System.IO;

namespace Miritix.CrossDb
{
    /// <summary>
    /// The definition (DDL) of one table: its columns and keys, without rows, read from an XML
    /// schema.
    /// </summary>
    public class DdlDataTable : DataTable
    {
        public static DdlDataTable LoadFromStream(Stream s)
        {
            DdlDataTable dt = new DdlDataTable();
            dt.ReadXmlSchema(s);
            return dt;
        }
    }
}
