/*
 * Writes a boolean as "T" or "F" and reads it back; blank text gives the default, and any text
 * other than "T" gives false.
 */
namespace BrilaTro
{
    public static class BoolExtensions
    {
        public static string ToShortText(this bool value)
        {
            return value ? "T" : "F";
        }

        public static bool FromShortText(string value, bool def = false)
        {
            return string.IsNullOrWhiteSpace(value) ? def : value == "T";
        }
    }
}
