// Replacement for UnityScript.Lang.Extensions, the runtime's string properties (the UnityScript
// runtime is not served by any registry here). Only the members the scripts call.
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(string value)
        {
            return value.Length;
        }
    }
}
