/*
 * Sorts values and types into the kinds the filters compare by: numbers, booleans and dates are
 * compared as values, anything else as text.
 */
using System;

namespace DRAVEVIO.PLCRC.Common
{
    internal static class TypeUtils
    {
        public static ValueKind CheckTypeKind(object value)
        {
            return CheckTypeKind(value.GetType());
        }

        public static ValueKind CheckTypeKind(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(bool))
                return ValueKind.Boolean;
            if (type == typeof(DateTime))
                return ValueKind.DateTime;
            if (type.IsPrimitive && type != typeof(char) && type != typeof(IntPtr) && type != typeof(UIntPtr) || type == typeof(decimal))
                return ValueKind.Numeric;
            return ValueKind.Text;
        }
    }
}
