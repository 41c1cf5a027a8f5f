using System.IO;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// One slot of the compound index of the layout before D_00_00: 250 slots and the 2-byte count
    /// must fit between offsets 1024 and 2048, so a slot holds 4 bytes, the compound's expected
    /// retention time.
    /// </summary>
    internal class PRE_D_00_00_INDEXENTRY
    {
        internal uint expectedRetTime;

        internal static int GetSize() { return 4; }

        internal void ReadPre_D_00_00_File(BinaryReader br)
        {
            expectedRetTime = br.ReadUInt32();
        }
    }
}
