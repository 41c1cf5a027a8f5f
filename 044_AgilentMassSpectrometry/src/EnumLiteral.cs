/*
 * Holds one string literal paired with an integer enum value.
 */
using Agilent.MassSpectrometry;


namespace Agilent.MassSpectrometry
{
    internal class EnumLiteral
    {
        internal string literal_value;
        internal int enum_value;

        /// <summary>
        /// Stores both arguments as given, without checks, so a null literal is kept.
        /// </summary>
        internal EnumLiteral(string strLiteralValue, int i32EnumValue)
        {
            literal_value = strLiteralValue;
            enum_value= i32EnumValue;
        }
    }
}
