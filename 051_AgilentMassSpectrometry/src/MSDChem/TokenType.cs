namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// The command-line token kinds the processor checks, as the Lex token ids they stand for.
    /// A command or macro keyword is an identifier.
    /// </summary>
    public enum TokenType : short
    {
        TOKEN_STRING = Lex.TOK_IDENT,
        TOKEN_COMMA = Lex.TOK_COMMA,
        TOKEN_ASSIGN = Lex.TOK_EQUAL,
        TOKEN_LEFT_PAREN = Lex.TOK_LPAREN,
        TOKEN_NULL = Lex.TOK_EOI
    }
}
