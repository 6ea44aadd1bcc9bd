using System;
using System.Data.Common;
using System.IO;
using Miritix.Jlf.Data;

namespace JlfExample
{
    /// <summary>
    /// Opens a Jlf folder database (the folder given, or JlfExample in the temp folder), creates a
    /// table, puts its CSV data file beside the definition, lists the tables and reads the rows back.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "JlfExample");
            JlfConnection conn = new JlfConnection("MediaFilename=" + folder + ";MediaType=FOLDER");
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "create table Contacts (name varchar(40), city varchar(40))";
            cmd.ExecuteNonQuery();
            File.WriteAllText(Path.Combine(folder, "tables/contacts.sql.csv"), "Ann,\"Oslo, Norway\"\r\nBob,Lyon\r\n");

            cmd.CommandText = "show tables";
            using (DbDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    Console.WriteLine("table file: " + r.GetString(0));
                }
            }
            cmd.CommandText = "load * table metadata Contacts";
            Console.Write("definition: " + cmd.ExecuteScalar());
            cmd.CommandText = "select * from Contacts";
            using (DbDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    Console.WriteLine("row: " + r.GetString(0) + " | " + r.GetString(1));
                }
            }
            conn.Close();
        }
    }
}
