// Stand-in for the row and cell bindings of Infralution.Controls.VirtualTree (commercial Virtual
// Tree library, not served): ObjectRowBinding binds rows of one type (by full type name, ignoring
// any assembly part) and reads children and parent through named properties; ObjectCellBinding
// reads one property of the row's item for a column, formatted. Written from the GUI's calls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;

namespace Infralution.Controls.VirtualTree
{
    public class RowBinding : Component
    {
        public RowBinding()
        {
            CellBindings = new CellBindingList();
        }

        public string Name { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowDropAboveRow { get; set; }
        public bool AllowDropBelowRow { get; set; }
        public bool AllowDropOnRow { get; set; }
        public CellBindingList CellBindings { get; private set; }

        /// <summary>
        /// How closely this binding fits the item: 0 for its own type, 1 for the base type and so
        /// on; -1 when it does not fit.
        /// </summary>
        internal virtual int Match(object item)
        {
            return -1;
        }

        internal virtual bool HasChildProperty
        {
            get { return false; }
        }

        internal virtual IList GetChildren(object item)
        {
            return null;
        }

        internal virtual object GetParent(object item)
        {
            return null;
        }

        internal CellBinding FindCellBinding(Column column)
        {
            foreach (CellBinding binding in CellBindings)
            {
                if (binding.Column == column)
                {
                    return binding;
                }
            }
            return null;
        }

        internal static object ReadProperty(object item, string name)
        {
            if (item == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            PropertyInfo property = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return property == null ? null : property.GetValue(item, null);
        }
    }

    public class ObjectRowBinding : RowBinding
    {
        public string TypeName { get; set; }
        public string ChildProperty { get; set; }
        public string ParentProperty { get; set; }

        internal override int Match(object item)
        {
            if (item == null || string.IsNullOrEmpty(TypeName))
            {
                return -1;
            }
            string name = TypeName.Split(',')[0].Trim();
            int distance = 0;
            for (Type type = item.GetType(); type != null; type = type.BaseType, distance++)
            {
                if (type.FullName == name)
                {
                    return distance;
                }
            }
            foreach (Type type in item.GetType().GetInterfaces())
            {
                if (type.FullName == name)
                {
                    return distance;
                }
            }
            return -1;
        }

        internal override bool HasChildProperty
        {
            get { return !string.IsNullOrEmpty(ChildProperty); }
        }

        internal override IList GetChildren(object item)
        {
            object value = ReadProperty(item, ChildProperty);
            if (value is IList || value == null)
            {
                return (IList)value;
            }
            ArrayList list = new ArrayList();
            foreach (object child in (IEnumerable)value)
            {
                list.Add(child);
            }
            return list;
        }

        internal override object GetParent(object item)
        {
            return ReadProperty(item, ParentProperty);
        }
    }

    public class CellBinding : Component
    {
        public Column Column { get; set; }

        internal virtual object GetValue(object item)
        {
            return null;
        }

        internal virtual bool SetValue(object item, object value)
        {
            return false;
        }
    }

    public class ObjectCellBinding : CellBinding
    {
        public string Field { get; set; }

        /// <summary>
        /// A composite format such as "{0:###,###}" applied to the value.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// The name of a property of the item that gives a composite format, like Format, for the value.
        /// </summary>
        public string FormatField { get; set; }

        internal override object GetValue(object item)
        {
            object value = RowBinding.ReadProperty(item, Field);
            if (!string.IsNullOrEmpty(Format))
            {
                return string.Format(Format, value);
            }
            string format = RowBinding.ReadProperty(item, FormatField) as string;
            if (!string.IsNullOrEmpty(format) && value != null)
            {
                return string.Format(format, value);
            }
            return value;
        }

        internal override bool SetValue(object item, object value)
        {
            PropertyInfo property = item == null || string.IsNullOrEmpty(Field) ? null : item.GetType().GetProperty(Field);
            if (property == null || !property.CanWrite)
            {
                return false;
            }
            property.SetValue(item, value, null);
            return true;
        }
    }

    public class RowBindingList : Collection<RowBinding>
    {
        public void AddRange(RowBinding[] bindings)
        {
            foreach (RowBinding binding in bindings)
            {
                Add(binding);
            }
        }
    }

    public class CellBindingList : Collection<CellBinding>
    {
        public void AddRange(CellBinding[] bindings)
        {
            foreach (CellBinding binding in bindings)
            {
                Add(binding);
            }
        }
    }
}
