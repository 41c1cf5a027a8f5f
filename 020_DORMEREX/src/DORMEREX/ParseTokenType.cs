using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
    /// <summary>
    /// Token kinds of the OPEN and PRINT statements, as the Lex token ids (compared with
    /// Parse.CurrTokenType()). A keyword is an identifier; the file number of PRINT is written
    /// after '#' and ended by ',' (PRINT #1, ...); a USING format may end the line.
    /// </summary>
    internal enum ParseTokenType
    {
        PARSE_KEYWORD = Lex.TOK_IDENT,
        PARSE_POUND = Lex.TOK_POUND,
        PARSE_BACKSLASH = Lex.TOK_POUND,
        PARSE_DASH = Lex.TOK_COMMA,
        PARSE_SEMICOLON = Lex.TOK_EOI
    }
}
