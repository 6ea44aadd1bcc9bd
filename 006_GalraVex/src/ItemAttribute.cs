using System;

namespace GalraVex
{
    /// <summary>
    /// Names the DataRow column that a property of a TransactionableData is stored in:
    /// [Item("JOB_ID")], or [Item(3)] for the column "ITEM3".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ItemAttribute : Attribute
    {
        public string Key;

        public ItemAttribute(string key)
        {
            Key = key;
        }

        public ItemAttribute(int itemNo)
            : this("ITEM" + itemNo)
        {
        }
    }
}
