/*
 * Drives the Jlf ADO.NET provider, which keeps each table in a folder. A table's definition sits
 * in tables/<lower-case name>.sql and its rows in a matching .sql.csv file. Each test opens a
 * fresh connection on a mixed-case folder inside its own temp root and issues statements through
 * Command. Rows reads each field as a string, and Names sorts them to check results.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Miritix.Jlf.Data;
using Xunit;

namespace Miritix.Tests
{
    public class JlfTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "JlfTests" + Guid.NewGuid().ToString("N"));
        readonly string folder;
        readonly JlfConnection conn;

        public JlfTests()
        {
            // The mixed-case name checks that the media folder is used as given while table files
            // are lower-cased.
            folder = Path.Combine(root, "MixedCase");
            conn = new JlfConnection("MediaFilename=" + folder + ";MediaType=folder");
            conn.Open();
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        DbCommand Command(string text)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = text;
            return cmd;
        }

        List<string[]> Rows(string text)
        {
            List<string[]> rows = new List<string[]>();
            using (DbDataReader r = Command(text).ExecuteReader())
            {
                while (r.Read())
                {
                    string[] row = new string[r.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        // Every field is read as a string, whatever type the table definition
                        // declares.
                        row[i] = r.GetString(i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        List<string> Names(string text)
        {
            List<string> names = Rows(text).ConvertAll(r => r[0]);
            // Ordinal sort, so assertions do not depend on the order in which tables are listed.
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        [Fact]
        public void CreateTableWritesDefinitionInTheFolderAsGiven()
        {
            string ddl = "create table Orders (id int, note varchar(20))";
            // DDL reports -1 affected rows. The file holds the statement text exactly, though the
            // file name is lower-cased.
            Assert.Equal(-1, Command(ddl).ExecuteNonQuery());
            Assert.Equal(ddl, File.ReadAllText(Path.Combine(folder, "tables/orders.sql")));
        }

        [Fact]
        public void LoadTableMetadataReturnsTheDefinition()
        {
            Command("create table Orders (\nid int\n)").ExecuteNonQuery();
            string nl = Environment.NewLine;
            // Line breaks in the stored definition come back as Environment.NewLine, with one
            // added at the end.
            Assert.Equal("create table Orders (" + nl + "id int" + nl + ")" + nl, Command("load * table metadata Orders").ExecuteScalar());
        }

        [Fact]
        public void ShowTablesListsAllAndLikeFilters()
        {
            Command("create table Orders (id int)").ExecuteNonQuery();
            Command("create table Items (id int)").ExecuteNonQuery();
            File.WriteAllText(Path.Combine(folder, "tables/orders.sql.csv"), "1\n");
            // Listing shows every file in tables, including the data file.
            Assert.Equal(new[] { "items.sql", "orders.sql", "orders.sql.csv" }, Names("show tables"));
            Assert.Equal(new[] { "orders.sql", "orders.sql.csv" }, Names("show tables like 'Ord%'"));
            Assert.Empty(Names("show tables like 'nothing'"));
            // LIKE matching ignores case and anchors at the start: "_" stands for one character
            // and "%" for any run, so "rders%" matches nothing.
            Assert.Equal(new[] { "orders.sql" }, Names("show tables like 'orders.sql'"));
            Assert.Equal(new[] { "items.sql" }, Names("show tables like 'item_.sql'"));
            Assert.Empty(Names("show tables like 'rders%'"));
        }

        [Fact]
        public void SelectReadsQuotedFields()
        {
            Command("create table Notes (id int, text varchar(40))").ExecuteNonQuery();
            // The CSV uses quoted fields with a comma inside, doubled quotes and an embedded
            // newline, all of which must come back as plain values.
            File.WriteAllText(Path.Combine(folder, "tables/notes.sql.csv"), "1,\"a, b\"\n2,\"say \"\"hi\"\"\nthere\"\n");
            List<string[]> rows = Rows("select * from Notes");
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "1", "a, b" }, rows[0]);
            Assert.Equal(new[] { "2", "say \"hi\"\nthere" }, rows[1]);
        }

        [Fact]
        public void UnknownStatementAndMissingTableFail()
        {
            Assert.Equal("Unknown command:drop table Orders", Assert.Throws<Exception>(() => Command("drop table Orders").ExecuteNonQuery()).Message);
            Assert.Equal("table missing not exists", Assert.Throws<Exception>(() => Command("select * from missing").ExecuteReader()).Message);
        }
    }
}
