using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
    /// <summary>Token ids of the CLOSE statement (CLOSE #1, #2).</summary>
    internal static class LEX_ELEM
    {
        public const short EOS_ = Lex.TOK_EOI;
        public const short POUND_TOKEN_ = Lex.TOK_POUND;
        public const short COMMA_TOKEN_ = Lex.TOK_COMMA;
    }
}
