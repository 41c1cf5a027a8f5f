/*
 * A macro record with a name, privilege level, header and tag count. SizeInCharacters delegates to
 * the header, so idMacro must be non-null when it is read.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    public class CP_MACRO
    {
        internal string name;
        internal ushort PrivLevel;
        internal MACSP_MACRO_HDR idMacro;
        internal short sTagCount;

        public int SizeInCharacters
        {
            get
            {
                return idMacro.GetSizeInCharacters();
            }
        }
    }
}
