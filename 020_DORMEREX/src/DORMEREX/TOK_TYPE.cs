using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
    /// <summary>
    /// Token ids for SPRINT and the operator codes the module registers its object operators
    /// under (the processor's operator tables are indexed by the Lex token id; as a unary code
    /// OP_PLUS is the processor's negate slot).
    /// </summary>
    internal static class TOK_TYPE
    {
        public const short STRING = Lex.TOK_IDENT;
        public const short EOL = Lex.TOK_EOI;
        public const short SEP_COMMA = Lex.TOK_COMMA;
        public const short OP_PLUS = Lex.TOK_PLUS;
        public const short OP_EQ = Lex.TOK_EQUAL;
        public const short OP_NE = Lex.TOK_NOTEQ;
        public const short OP_RANGE = Lex.TOK_COLON;
    }
}
