using System.IO;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>A compound entry of the 2002 layout: the current fields, text as fixed 16-bit fields.</summary>
    internal class QUANT_CPNDENTRY_2002
    {
        internal QUANT_CPNDENTRY entry = new QUANT_CPNDENTRY();

        internal void Read2002Format(BinaryReader br)
        {
            entry.Read(br, QUANT_CPNDENTRY.Read2002Text, QDB.QUANT_DB_4_VERSION_CODE);
        }
    }
}
