using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RENLEZA.Devices.AC800PecOffline.Services
{
    /// <summary>
    /// Limits the types that may be created while reading an offline data file of the runtime data.
    /// </summary>
    internal sealed class OfflineDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Unexpected type in offline data file: " + typeName);
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowed))
                return false;
            var ns = type.Namespace ?? string.Empty;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(DateTimeOffset) || type == typeof(Guid) || type == typeof(Version)
                || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                || type == typeof(object).Assembly.GetType("System.UnitySerializationHolder") // a Type value, such as a property's type
                || ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel"
                || ns.StartsWith("RENLEZA.", StringComparison.Ordinal);
        }
    }
}
