// Working replacement for the UnityScript/Boo runtime: Boo.Lang (DuckTypedAttribute) and
// Boo.Lang.Runtime.RuntimeServices, the duck-typing helpers that compiled UnityScript calls
// (operators by name, equality, truth, unboxing, coercion, slices, property assignment).
using System;
using System.Globalization;
using System.Numerics;
using System.Reflection;

namespace Boo.Lang
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class DuckTypedAttribute : Attribute
    {
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            if (TryCoerce(value, toType, out object result)) return result;
            throw new InvalidCastException($"Cannot convert a value of type '{value.GetType().FullName}' to '{toType.FullName}'.");
        }

        internal static bool TryCoerce(object value, Type toType, out object result)
        {
            result = value;
            if (value == null || toType.IsInstanceOfType(value)) return true;
            Type type = Nullable.GetUnderlyingType(toType) ?? toType;
            if (type.IsInstanceOfType(value)) return true;
            if (IsNumber(value) || value is bool || value.GetType().IsEnum)
            {
                if (type.IsEnum) { result = Enum.ToObject(type, UnboxInt64(value)); return true; }
                if (type == typeof(bool) || IsNumericCode(Type.GetTypeCode(type)))
                {
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            foreach (Type owner in new[] { value.GetType(), type })
                foreach (string op in new[] { "op_Implicit", "op_Explicit" })
                    foreach (MethodInfo m in Reflect.Methods(owner, op, true))
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (type.IsAssignableFrom(m.ReturnType) && ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))
                        {
                            result = Reflect.Call(m, null, new[] { value });
                            return true;
                        }
                    }
            result = null;
            return false;
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (lhs is int li && rhs is int ri) return li == ri;
            if (IsNumber(lhs) && IsNumber(rhs)) return (bool)Arithmetic("op_Equality", lhs, rhs);
            if (TryUserOperator("op_Equality", lhs, rhs, out object result)) return ToBool(result);
            return Equals(lhs, rhs);
        }

        public static object GetSlice(object target, string name, object[] args) =>
            Reflect.GetIndex(string.IsNullOrEmpty(name) ? target : Reflect.GetMember(target, name), args);

        public static object SetSlice(object target, string name, object[] args)
        {
            object value = args[args.Length - 1];
            object[] index = args[..^1];
            Reflect.SetIndex(string.IsNullOrEmpty(name) ? target : Reflect.GetMember(target, name), index, value);
            return value;
        }

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Equality") return EqualityOperator(lhs, rhs);
            if (operatorName == "op_Inequality") return !EqualityOperator(lhs, rhs);
            if (IsNumber(lhs) && IsNumber(rhs))
            {
                object r = Arithmetic(operatorName, lhs, rhs);
                if (r != null) return r;
            }
            else if (operatorName == "op_Addition" && (lhs is string || rhs is string))
                return string.Concat(lhs, rhs);
            else if (lhs is bool a && rhs is bool b)
            {
                switch (operatorName)
                {
                    case "op_BitwiseAnd": return a & b;
                    case "op_BitwiseOr": return a | b;
                    case "op_ExclusiveOr": return a ^ b;
                }
            }
            if (TryUserOperator(operatorName, lhs, rhs, out object result)) return result;
            if (lhs is IComparable c && rhs != null && lhs.GetType() == rhs.GetType())
            {
                switch (operatorName)
                {
                    case "op_LessThan": return c.CompareTo(rhs) < 0;
                    case "op_LessThanOrEqual": return c.CompareTo(rhs) <= 0;
                    case "op_GreaterThan": return c.CompareTo(rhs) > 0;
                    case "op_GreaterThanOrEqual": return c.CompareTo(rhs) >= 0;
                }
            }
            throw new InvalidOperationException($"Operator '{operatorName}' is not supported for operands of type '{lhs?.GetType().FullName ?? "null"}' and '{rhs?.GetType().FullName ?? "null"}'.");
        }

        public static string op_Addition(object lhs, string rhs) => string.Concat(lhs, rhs);

        public static string op_Addition(string lhs, object rhs) => string.Concat(lhs, rhs);

        public static string op_Addition(string lhs, string rhs) => string.Concat(lhs, rhs);

        public static object SetProperty(object target, string name, object value)
        {
            Reflect.SetMember(target, name, value);
            return value;
        }

        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
            }
            if (IsNumber(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            foreach (MethodInfo m in Reflect.Methods(value.GetType(), "op_Implicit", true))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.ReturnType == typeof(bool) && ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))
                    return (bool)Reflect.Call(m, null, new[] { value });
            }
            return true;
        }

        // Floating values are truncated toward zero, as a cast would.
        public static int UnboxInt32(object value) => value is int i ? i : unchecked((int)UnboxInt64(value));

        public static float UnboxSingle(object value)
        {
            switch (value)
            {
                case float f: return f;
                case null: return 0;
                case bool b: return b ? 1 : 0;
            }
            if (IsNumber(value) || value.GetType().IsEnum) return Convert.ToSingle(value, CultureInfo.InvariantCulture);
            throw new InvalidCastException($"Cannot unbox a value of type '{value.GetType().FullName}' as float.");
        }

        private static long UnboxInt64(object value)
        {
            switch (value)
            {
                case null: return 0;
                case bool b: return b ? 1 : 0;
                case float or double or decimal: return (long)Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            if (IsNumber(value) || value.GetType().IsEnum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            throw new InvalidCastException($"Cannot unbox a value of type '{value.GetType().FullName}' as int.");
        }

        private static bool IsNumericCode(TypeCode code) => code >= TypeCode.SByte && code <= TypeCode.Decimal;

        // Boxed primitive numbers (not bool, char or enums).
        private static bool IsNumber(object value) => value != null && !value.GetType().IsEnum && IsNumericCode(Type.GetTypeCode(value.GetType()));

        // 0: int, 1: long, 2: float, 3: double (smaller integers promote to int, as in C#).
        private static int Rank(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return 1;
                case TypeCode.Single: return 2;
                case TypeCode.Double: case TypeCode.Decimal: return 3;
                default: return 0;
            }
        }

        private static object Arithmetic(string op, object lhs, object rhs)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (Math.Max(Rank(lhs), Rank(rhs)))
            {
                case 3: return Numeric(op, Convert.ToDouble(lhs, inv), Convert.ToDouble(rhs, inv));
                case 2: return Numeric(op, Convert.ToSingle(lhs, inv), Convert.ToSingle(rhs, inv));
                case 1: return Integer(op, Convert.ToInt64(lhs, inv), Convert.ToInt64(rhs, inv));
                default: return Integer(op, Convert.ToInt32(lhs, inv), Convert.ToInt32(rhs, inv));
            }
        }

        private static object Integer<T>(string op, T x, T y) where T : IBinaryInteger<T>
        {
            switch (op)
            {
                case "op_BitwiseAnd": return x & y;
                case "op_BitwiseOr": return x | y;
                case "op_ExclusiveOr": return x ^ y;
                default: return Numeric(op, x, y);
            }
        }

        private static object Numeric<T>(string op, T x, T y) where T : INumber<T>
        {
            switch (op)
            {
                case "op_Addition": return x + y;
                case "op_Subtraction": return x - y;
                case "op_Multiply": return x * y;
                case "op_Division": return x / y;
                case "op_Modulus": return x % y;
                case "op_LessThan": return x < y;
                case "op_LessThanOrEqual": return x <= y;
                case "op_GreaterThan": return x > y;
                case "op_GreaterThanOrEqual": return x >= y;
                case "op_Equality": return x == y;
                case "op_Inequality": return x != y;
                default: return null;
            }
        }

        // Calls a user-defined operator (e.g. Vector3.op_Addition) declared on either operand's type.
        private static bool TryUserOperator(string op, object lhs, object rhs, out object result)
        {
            result = null;
            if (lhs == null && rhs == null) return false;
            MethodInfo[] candidates = lhs == null ? System.Array.Empty<MethodInfo>() : Reflect.Methods(lhs.GetType(), op, true);
            if (rhs != null && rhs.GetType() != lhs?.GetType())
                candidates = [.. candidates, .. Reflect.Methods(rhs.GetType(), op, true)];
            MethodInfo m = Reflect.Bind(candidates, new[] { lhs, rhs }, out object[] args);
            if (m == null) return false;
            result = Reflect.Call(m, null, args);
            return true;
        }
    }
}
