// Stands in for the data-system MS write utilities of rapid-fire acquisitions (shared BaseCommon assembly):
// several injections go into one data file, so an existing data file is kept and only AcqData is made sure of.
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BdaMsWriteUtilsRapidFire : BdaMsWriteUtils
    {
        public override void CreateDataFile(string dataFilePath)
        {
            Directory.CreateDirectory(Path.Combine(dataFilePath, AcqDataFolder));
        }
    }
}
