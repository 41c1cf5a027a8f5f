// Stands in for the data-system writer of the ion-mobility frame file AcqData/IMSFrame.bin (plain stand-in; shared
// BaseCommon assembly): the frame schema is copied as IMSFrame.xsd and each frame record is appended as its id,
// mass calibration offset and actuals offset.
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public class ImsFrameBinWriter
    {
        private readonly string m_acqData;
        private BinaryWriter m_writer;

        public ImsFrameBinWriter(string dataFilePath)
        {
            m_acqData = Path.Combine(dataFilePath, "AcqData");
        }

        public void ReadAndValidateSchema(string frameSchemaFile)
        {
            if (!File.Exists(frameSchemaFile))
                throw new FileNotFoundException("Frame schema not found", frameSchemaFile);
        }

        public void CopySchema(string frameSchemaFile)
        {
            File.Copy(frameSchemaFile, Path.Combine(m_acqData, "IMSFrame.xsd"), true);
        }

        public void CreateFrameBinFile(ImsFrameBinHeader header)
        {
            FileStream stream = new FileStream(Path.Combine(m_acqData, "IMSFrame.bin"), FileMode.Create);
            m_writer = new ArcherBinaryWriter(ref stream, FileType.Unspecified, header.FileVersion);
        }

        public void AppendFrameBinRecord(IImsFrameBinRecord record)
        {
            m_writer.Write(record.FrameId);
            m_writer.Write(record.MassCalOffset);
            m_writer.Write(record.ActualsOffset);
            m_writer.Flush();
        }

        public void Close()
        {
            if (m_writer != null)
                m_writer.Close();
            m_writer = null;
        }
    }
}
