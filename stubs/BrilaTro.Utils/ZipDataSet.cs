// Stands in for BrilaTro.Utils.ZipDataSet of the BrilaTro.Utils helper assembly: a DataSet stored as
// XML (with its schema) inside a zip file, as the licence files (*.lic) are.
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace BrilaTro.Utils
{
    public static class ZipDataSet
    {
        /// <summary>Reads the DataSet from the first entry of the zip file.</summary>
        public static DataSet ReadFromZip(string fileName)
        {
            var dataSet = new DataSet();
            using (ZipArchive zip = ZipFile.OpenRead(fileName))
            using (Stream stream = zip.Entries.First().Open())
                dataSet.ReadXml(stream, XmlReadMode.ReadSchema);
            return dataSet;
        }
    }
}
