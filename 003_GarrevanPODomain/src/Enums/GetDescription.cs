using System;
using System.Reflection;
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public static class GetDescription
    {
        /// <summary>
        /// Returns the Description text when present, otherwise the member name; a value with no
        /// named member (GetField returns null) gives its number as text, e.g. "0".
        /// </summary>
        public static string DescriptionAttr<T>(this T source)
        {
            FieldInfo fi = source.GetType().GetField(source.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi?.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)

                return attributes[0].Description;

            else return source.ToString();
        }

        /// <summary>
        /// Enum.GetName returns null for values without a named member, such as 0 in these enums.
        /// </summary>
        public static string ToEnum<T>(this int value)
        {
            return Enum.GetName(typeof(T), value);
        }
    }
}
