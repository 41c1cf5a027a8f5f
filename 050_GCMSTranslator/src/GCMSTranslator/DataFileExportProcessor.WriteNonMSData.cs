using System;
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;

namespace GCMSTranslator
{
	internal partial class DataFileExportProcessor
	{
		/// <summary>
		/// Writes one GC signal (.CH) as a non-MS device of the translated .D: the first two point
		/// times give the start and the sampling interval.
		/// </summary>
		private void WriteNonMSData(IBaseDataWriter iWriter, double dFirstChromPoint, double dSecondChromPoint,
			double[] chromPoints, string strModelName, int iSignalOrdinal, string strDataFileName, string strSignalName)
		{
			IBaseNonMSDataWriter iNmsdWriter = (iWriter as IBaseNonMSDataWriter);

			Device nmsDeviceInfo = new Device();
			nmsDeviceInfo.DeviceName = "GC";
			nmsDeviceInfo.ModelName = strModelName;
			nmsDeviceInfo.OrdinalNumber = iSignalOrdinal;
			nmsDeviceInfo.SerialNumber = "1";
			nmsDeviceInfo.DeviceType = DeviceType.Chromatographic;
			nmsDeviceInfo.StoredDataType = StoredDataType.AllNonMS;
			iNmsdWriter.BeginWritingNonMSDataForDevice(nmsDeviceInfo);

			iNmsdWriter.AddSignal(strSignalName, strDataFileName, dFirstChromPoint, dSecondChromPoint - dFirstChromPoint, "intensity", chromPoints);

			iNmsdWriter.EndWritingNonMSDataForDevice();
		}
	}
}
