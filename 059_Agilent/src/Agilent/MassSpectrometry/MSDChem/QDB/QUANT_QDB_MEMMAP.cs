using System.Collections.Generic;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>A quantitation database in memory: its environment and its compound entries.</summary>
    public class QUANT_QDB_MEMMAP
    {
        public QUANT_ENVIRONMENT env = new QUANT_ENVIRONMENT();
        public List<QUANT_CPNDENTRY> dbRec = new List<QUANT_CPNDENTRY>();
    }
}
