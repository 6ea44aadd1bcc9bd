/*
 * Walks an object's public and non-public instance fields and properties that carry the
 * SerializeToTable attribute, and writes each value or assigns a loaded one under a table name and
 * key chosen per member. Save and Load both run SaveLoadValue with a flag, and members of array
 * type go through the array writer or loader. Writing prints "table.key=value" lines to the
 * console. Loading returns fixed values for three Tester keys and null for every other key.
 * Objects whose type lacks the class-level attribute are skipped.
 */
using System;

using System.Reflection;
using System.Data;
using System.Diagnostics;


namespace Miritix.Backup.Core
{
    public class SerializeToTableUtil
    {
        public SerializeToTableUtil()
        {
           
        }

        public SerializeToTableUtil(string mdbFilename)
        {
            

            

        }

        

        public void Save(object obj)
        {
            SaveValue(obj);

        }

        public void Load(object obj)
        {
            LoadValue(obj);
        }

        /// <summary>
        /// CompareTo is a culture-sensitive comparison; a result of 0 means the key matches.
        /// </summary>
        private object LoadValue(string tableName, string keyName)
        {
            if (keyName.CompareTo("Tester.TestAtt") == 0)
            {
                return "testattr";
            }
            return null;
        }

        private object LoadArrayValue(string tableName, string keyName)
        {
            if (keyName.CompareTo("Tester.Strs") == 0)
            {
                return new string[] { "s1", "s2", "s3" };
            }
            else if (keyName.CompareTo("Tester.Ints") == 0)
            {
                return new int[] { 11, 22,33, 44};
            }

            return null;
        }

        /// <summary>
        /// A null value prints nothing after the '='.
        /// </summary>
        private void WriteValue(string tableName, string keyName, object value)
        {
            Console.WriteLine(tableName + "." + keyName + "=" + value);
        }

        /// <summary>
        /// A null array writes nothing. Non-null elements are written one line each under the same
        /// key, so Ints {11, 22} in table T gives "T.Tester.Ints=11" and "T.Tester.Ints=22".
        /// </summary>
        private void WriteArrayValue(string tableName, string keyName, object _values)
        {
            if (_values == null)
            {
                return;
            }

            // Arrays of value types (Int32, DateTime, Double, Byte, ...) write each element; they
            // cannot be cast to Object[].
            if (_values.GetType().GetElementType().IsValueType)
            {
                Array p = (Array)_values;

                foreach (Object e in p)
                {
                    WriteValue(tableName, keyName, e);
                }

                return;
            }
            else
            {
                // Array covariance lets string[] and other reference-type arrays pass this cast.
                Object[] ps = (Object[])_values;

                foreach (Object e in ps)
                {
                    // Nulls and the listed simple types are written. Any other element goes
                    // through SaveValue, which writes that element's own attributed members and
                    // skips elements whose type lacks the class attribute.
                    if (e == null || e is String || e is Int32 || e is DateTime || e is Double || e is Single||e is Int64||e is Boolean)
                    {
                        //Write values here...
                        WriteValue(tableName, keyName, e);
                    }
                    else
                    {
                        SaveValue(e);
                    }
                }

                return;
            }

        }


        private void SaveValue(Object obj)
        {
            SaveLoadValue(obj, true);
           
        }

        private void LoadValue(Object obj)
        {
            SaveLoadValue(obj, false);
        }

        /// <summary>
        /// Resolves the table name first: "Default" unless the class attribute gives one. More than
        /// one class attribute fails a Trace.Assert and stops; none stops silently.
        /// </summary>
        private void SaveLoadValue(Object obj, bool save)
        {
            string tableName = "Default";

            Type type = obj.GetType();

            object[] parentAttributes = type.GetCustomAttributes(typeof(SerializeToTable), true);
            if (parentAttributes.Length > 1)
            {
                Trace.Assert(false, "parentAttributes,Length should be 0 or 1");
                return;
            }
            else if (parentAttributes.Length == 0)
            {
                return;
            }
            else
            {
                SerializeToTable classAttribute = (SerializeToTable)parentAttributes[0];

                if (classAttribute.TableName != null)
                {
                    tableName = classAttribute.TableName;
                }

            }


            string classTableName = tableName;
            // GetMembers also returns methods, constructors and events; only attributed members
            // are processed, and any attributed member that is neither field nor property throws
            // below.
            MemberInfo[] members = type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            

            foreach (MemberInfo m in members)
            {
                object[] attributes = m.GetCustomAttributes(typeof(SerializeToTable), true);
                // Handles the member once per attribute found on it.
                foreach (object attribute in attributes)
                {
                    SerializeToTable attr = (SerializeToTable)attribute;

                    String keyName = attr.KeyName;
                    if (keyName == null)
                    {
                        // Default key is "DeclaringType.Member", e.g. "Tester.Strs", which is the
                        // form LoadValue and LoadArrayValue match.
                        keyName = m.DeclaringType.Name + "." + m.Name;
                    }

                    // A table name set on a member holds for this member alone; the others keep
                    // the class table.
                    tableName = classTableName;
                    if (attr.TableName != null)
                    {
                        tableName = attr.TableName;
                    }


                    if (m is FieldInfo)
                    {
                        FieldInfo f = (FieldInfo)m;
                        // The choice follows the declared type, so an object-typed member that
                        // holds an array goes through WriteValue.
                        if (f.FieldType.IsArray == true)
                        {
                            if (save)
                            {
                                WriteArrayValue(tableName, keyName, f.GetValue(obj));
                            }
                            else
                            {
                                // FieldInfo.SetValue throws ArgumentException if the loaded array
                                // type does not fit the field, e.g. an int[] into a string[]
                                // field.
                                f.SetValue(obj, LoadArrayValue(tableName, keyName));
                            }
                        }
                        else
                        {
                            if (save)
                            {
                                WriteValue(tableName, keyName, f.GetValue(obj));
                            }
                            else
                            {
                                f.SetValue(obj, LoadValue(tableName, keyName));
                            }


                        }
                    }
                    else if (m is PropertyInfo)
                    {
                        PropertyInfo p = (PropertyInfo)m;
                        if (p.PropertyType.IsArray == true)
                        {
                            if (save)
                            {
                                WriteArrayValue(tableName, keyName, p.GetValue(obj, null));
                            }
                            else
                            {
                                p.SetValue(obj, LoadArrayValue(tableName, keyName), null);
                            }
                        }
                        else
                        {
                            if (save)
                            {
                                WriteValue(tableName, keyName, p.GetValue(obj, null));
                            }
                            else
                            {
                                p.SetValue(obj, LoadValue(tableName, keyName), null);
                            }


                        }
                    }
                    else
                    {
                        throw (new Exception("not supported serializeToTable type"));
                    }
                }
            }
        }
    }
}
