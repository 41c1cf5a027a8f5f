using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
    /// <summary>
    /// Token kinds of the INPUT statement (INPUT "prompt", var$ or INPUT #1, var$), as the Lex
    /// token ids: the prompt or file number is an expression, so ',' ends it.
    /// </summary>
    internal enum EnumToken
    {
        toCP_COM = Lex.TOK_POUND,
        toEQUAL_SIGN = Lex.TOK_COMMA,
        toSTRING = Lex.TOK_IDENT
    }
}
