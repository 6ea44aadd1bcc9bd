using System;
using System.ComponentModel;
using System.Reflection;

namespace GalraVex
{
    public class EnumerationUtil
    {
        /// <summary>
        /// The [Description] of the enum value, or its name when it has none.
        /// </summary>
        public static string EnumToDisplayText(Type enumType, object value)
        {
            string name = Enum.GetName(enumType, value);
            if (name == null) return Convert.ToString(value);
            FieldInfo fi = enumType.GetField(name);
            DescriptionAttribute[] da = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return da.Length > 0 ? da[0].Description : name;
        }
    }
}
