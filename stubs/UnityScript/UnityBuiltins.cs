// Replacement for UnityScript.Lang.UnityBuiltins, the runtime's global functions (the UnityScript
// runtime is not served by any registry here). Only the members the scripts call.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The whole number the text holds; throws a FormatException on any other text.</summary>
        public static int parseInt(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>Drops the fraction: 253.7 gives 253.</summary>
        public static int parseInt(float value)
        {
            return (int)value;
        }
    }
}
