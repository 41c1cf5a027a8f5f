using System.IO;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>A compound entry of the layout before D_00_00: the current fields, text as fixed ANSI fields.</summary>
    internal class QUANT_CPNDENTRY_PRE_D_00_00
    {
        internal QUANT_CPNDENTRY entry = new QUANT_CPNDENTRY();

        internal void ReadPre_D_00_00_Format(BinaryReader br)
        {
            entry.Read(br, QUANT_CPNDENTRY.ReadOldText, QDB.QUANT_DB_3_7_VERSION_CODE);
        }
    }
}
