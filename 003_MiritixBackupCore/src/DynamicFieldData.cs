/*
 * Exposes a named field whose Value is not stored: every read calls the stored delegate again,
 * passing the field's name.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    public class DynamicFieldData : FieldData
    {
        DynamicFieldValueProc valueProc;
        string name;
        private DynamicFieldData() { }
        public DynamicFieldData(string name, DynamicFieldValueProc valueProc )
        {
            this.name = name;
            this.valueProc = valueProc;
        }
        public string Name { get { return name; } }
        public string Value { get { return valueProc(Name); } }
    }
}
