/*
 * A mutable record that groups a match code, a macro, a command entry and a keyword string.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    internal class CPMAIN_EXECLINEINFO
    {
        internal CPMatchCode MatchCode { get; set; }
        internal CP_MACRO Mac { get; set; }
        internal CP_CMDENTRY CmdEntry { get; set; }
        internal string Keywd { get; set; }
    }
}
