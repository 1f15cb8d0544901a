// Replacement for the Boo runtime's Boo.Lang.Runtime.RuntimeServices, which the scripts call for
// their dynamic "+" and "==" (the Boo runtime is not served by any registry here). Only the members
// the scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        /// <summary>
        /// Two numbers are equal when their values are, whatever their types (3 and 3.0); anything
        /// else compares with Equals.
        /// </summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return Equals(lhs, rhs);
        }

        internal static bool IsNumber(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong || value is float || value is double
                || value is decimal;
        }
    }
}
