/*
 * Builds the insertable fields and keeps the user-defined ones in Db.Field. Date-time,
 * application, system and job fields are DynamicFieldData objects made anew on each Load call,
 * each with a delegate; static fields are read from the table's rows. Add, Modify and Delete check
 * names through EnsureNameFree and FindStaticFieldRow, change the table, then call Db.UpdateField.
 * ReplaceFields expands date-time names by regex first, then application, system and static names
 * by plain text replacement; job names stay as typed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// The fields a user can insert into a location's folder or file name: date-time, application,
    /// system and job fields computed when read, and the user-defined fields of FB_FIELD_T.
    /// ReplaceFields puts their values in place of their names.
    /// </summary>
    public class FieldFactory
    {
        /// <summary>
        /// "{DateTime: format}" takes any .NET date format, e.g. "{DateTime: yyyyMMdd}".
        /// </summary>
        private static readonly Regex dateTimeField = new Regex(@"\{DateTime: ?([^}]+)\}");
        /// <summary>
        /// Each format becomes the field name "{DateTime: format}", e.g. "HHmmss" gives "{DateTime:
        /// HHmmss}", which the regex matches.
        /// </summary>
        private static readonly string[] dateTimeFormats = new string[] { "yyyy", "MM", "dd", "HH", "mm", "ss", "yyyyMMdd", "HHmmss", "yyyyMMddHHmmss" };

        public static FieldData[] LoadDateTimeFields()
        {
            List<FieldData> list = new List<FieldData>();
            foreach (string format in dateTimeFormats)
            {
                // Every date-time field hands ReplaceFields as its value source, the same method
                // that expands these names in text.
                list.Add(new DynamicFieldData("{DateTime: " + format + "}", ReplaceFields));
            }
            return list.ToArray();
        }

        public static FieldData[] LoadAppFields()
        {
            return new FieldData[] {
                new DynamicFieldData("{App: Name}", delegate { return "Miritix Backup"; }),
                new DynamicFieldData("{App: Version}", delegate { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }),
                new DynamicFieldData("{App: DataFolder}", delegate { return AppFolders.APP_DATA_FOLDER; })
            };
        }

        public static FieldData[] LoadSystemFields()
        {
            return new FieldData[] {
                new DynamicFieldData("{System: MachineName}", delegate { return Environment.MachineName; }),
                new DynamicFieldData("{System: UserName}", delegate { return Environment.UserName; }),
                new DynamicFieldData("{System: OSVersion}", delegate { return Environment.OSVersion.VersionString; })
            };
        }

        /// <summary>
        /// The fields of the e-mail template; they have a value only while a job runs, so here
        /// they are empty.
        /// </summary>
        public static FieldData[] LoadJobFields()
        {
            return new FieldData[] {
                new DynamicFieldData("{Job: JobId}", delegate { return ""; }),
                new DynamicFieldData("{Job: Start Time}", delegate { return ""; }),
                new DynamicFieldData("{Job: End Time}", delegate { return ""; })
            };
        }

        public static FieldData[] LoadStaticFields()
        {
            List<FieldData> list = new List<FieldData>();
            // Select() with no filter returns the table's current rows, so rows marked deleted are
            // not loaded.
            foreach (DataRow row in Db.Field.Select())
            {
                StaticFieldData f = new StaticFieldData();
                f.ReadDataRow(row);
                list.Add(f);
            }
            return list.ToArray();
        }

        /// <summary>
        /// The field only gets a new id here; it is stored when passed to AddStaticField.
        /// </summary>
        public static StaticFieldData CreateStaticField()
        {
            StaticFieldData f = new StaticFieldData();
            f.FieldId = Db.GenerateFieldId();
            return f;
        }

        /// <summary>
        /// The name identifies the field, so it must be given and unused.
        /// </summary>
        public static void AddStaticField(StaticFieldData f)
        {
            // The name is checked before a row is made, so a rejected name leaves the table
            // unchanged.
            EnsureNameFree(f);
            DataRow row = Db.Field.NewRow();
            f.WriteDataRow(row);
            Db.Field.Rows.Add(row);
            Db.UpdateField();
        }

        public static void ModifyStaticField(StaticFieldData f)
        {
            // EnsureNameFree lets a field keep its own name, because the row found under that name
            // has the same FIELD_ID.
            EnsureNameFree(f);
            DataRow row = Db.Field.Rows.Find(f.FieldId);
            f.WriteDataRow(row);
            Db.UpdateField();
        }

        public static void DeleteStaticField(string name)
        {
            DataRow row = FindStaticFieldRow(name);
            if (row == null)
            {
                throw new Exception("Field not found: " + name);
            }
            row.Delete();
            Db.UpdateField();
        }

        /// <summary>
        /// Replaces every field name in the text with the field's value. A bad date format
        /// throws.
        /// </summary>
        public static string ReplaceFields(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Taken once, so every date-time field in one text shows the same instant; "{DateTime:
            // HH}{DateTime: mm}" cannot straddle a minute change.
            DateTime now = DateTime.Now;
            // The optional space lets "{DateTime:HH-mm}" match too; at 14:05 it becomes "14-05".
            text = dateTimeField.Replace(text, delegate (Match m) { return now.ToString(m.Groups[1].Value); });
            // Static names are replaced last, so a static value containing "{App: Name}" stays
            // literal, while an app or system value containing a static name would be expanded.
            List<FieldData> fields = new List<FieldData>(LoadAppFields());
            fields.AddRange(LoadSystemFields());
            fields.AddRange(LoadStaticFields());
            foreach (FieldData f in fields)
            {
                // String.Replace throws on an empty old value, so nameless fields are skipped.
                if (!string.IsNullOrEmpty(f.Name))
                {
                    text = text.Replace(f.Name, f.Value);
                }
            }
            return text;
        }

        private static void EnsureNameFree(StaticFieldData f)
        {
            if (string.IsNullOrEmpty(f.Name))
            {
                throw new Exception("Field name cannot be empty.");
            }
            DataRow row = FindStaticFieldRow(f.Name);
            // The name is taken only if its row belongs to another field; string Equals against
            // the row's object is true only for the same id string.
            if (row != null && !f.FieldId.Equals(row["FIELD_ID"]))
            {
                throw new Exception("Field already exists: " + f.Name);
            }
        }

        private static DataRow FindStaticFieldRow(string name)
        {
            foreach (DataRow row in Db.Field.Select())
            {
                // The match is exact and case-sensitive; a DBNull name becomes null through "as"
                // and never matches.
                if (name.Equals(row["ITEM1"] as string))
                {
                    return row;
                }
            }
            return null;
        }
    }
}
