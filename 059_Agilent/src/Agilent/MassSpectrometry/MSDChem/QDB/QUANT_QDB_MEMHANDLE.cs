namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>The handle of the quantitation database that is loaded: the database in memory.</summary>
    public class QUANT_QDB_MEMHANDLE
    {
        private QUANT_QDB_MEMMAP quantDatabase = new QUANT_QDB_MEMMAP();

        public QUANT_QDB_MEMMAP GetQuantDB
        {
            get { return quantDatabase; }
        }

        /// <summary>Loads the database file; the container argument is not used by files on disk.</summary>
        public void LoadQuantDatabase(string fileName, string container)
        {
            QUANT_QDB_MEMMAP loaded = new QUANT_QDB_MEMMAP();
            loaded.LoadQuantDatabase(fileName);
            quantDatabase = loaded;
        }

        public void StoreQuantDatabase(string fileName, string container)
        {
            quantDatabase.StoreQuantDatabase(fileName);
        }
    }
}
