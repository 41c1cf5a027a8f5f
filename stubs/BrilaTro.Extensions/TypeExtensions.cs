// Stands in for the type-test extensions of the BrilaTro.Extensions helper assembly, used where
// the grid picks editors, alignment and sorting for a property's type.
using System;

namespace BrilaTro.Extensions
{
    public static class TypeExtensions
    {
        public static bool IsNullableType(this Type type) =>
            type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);

        /// <summary>The T of a Nullable&lt;T&gt;; null for any other type.</summary>
        public static Type GetNullableUnderlyingType(this Type type) => Nullable.GetUnderlyingType(type);

        static Type Plain(Type type) => Nullable.GetUnderlyingType(type) ?? type;

        /// <summary>An enum or a nullable enum.</summary>
        public static bool IsEnumType(this Type type) => Plain(type).IsEnum;

        public static bool IsBoolType(this Type type) => Plain(type) == typeof(bool);

        public static bool IsNumericType(this Type type)
        {
            switch (Type.GetTypeCode(Plain(type)))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>A type of the System namespace (string, numbers, DateTime ...) or an enum, also nullable.</summary>
        public static bool IsSystemOrEnum(this Type type)
        {
            Type plain = Plain(type);
            return plain.IsEnum || plain.IsPrimitive || plain.Namespace == "System";
        }
    }
}
