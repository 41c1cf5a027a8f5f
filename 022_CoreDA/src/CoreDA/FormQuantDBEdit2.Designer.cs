namespace CoreDA
{
    partial class FormQuantDBEdit2
    {
        private enum QuantSignalSource : int
        {
            QSS_SIM_ION = -2,
            QSS_SIM_TIC = -1,
            QSS_SCAN_TIC = 0,
            QSS_SCAN_ION = 1,
            QSS_GC_SIGNAL_1 = 2,
            QSS_GC_SIGNAL_2 = 3,
        }

        internal delegate int TreeDelegate(Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QDB_MEMMAP qdb, ref Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY qce, System.Windows.Forms.TreeNode htiVisited, FormQuantDBEdit2 pThis);
    }
}
