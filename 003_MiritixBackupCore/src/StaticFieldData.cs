using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// A user-defined field: a row of FB_FIELD_T whose name stands for a fixed value.
    /// </summary>
    public class StaticFieldData : TransactionableData, FieldData
    {
        [Item("FIELD_ID")]
        public string FieldId
        {
            get { return Util.ReadString("FIELD_ID"); }
            set { Util.WriteString("FIELD_ID", value); }
        }

        [Item("ITEM1")]
        public string Name
        {
            get { return Util.ReadString("ITEM1"); }
            set { Util.WriteString("ITEM1", value); }
        }

        [Item("ITEM2")]
        public string Value
        {
            get { return Util.ReadString("ITEM2"); }
            set { Util.WriteString("ITEM2", value); }
        }
    }
}
