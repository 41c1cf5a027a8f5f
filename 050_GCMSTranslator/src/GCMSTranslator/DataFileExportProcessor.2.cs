using System;
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;

namespace GCMSTranslator
{
	internal partial class DataFileExportProcessor
	{
		/// <summary>
		/// Managed reading of an INI value (what GetPrivateProfileString does): the value of
		/// keyName in [sectionName], section and key matched without regard to case, surrounding
		/// quotes removed; the default when the file, section or key is missing. At most nSize - 1
		/// characters are returned.
		/// </summary>
		private static uint ReadPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
			StringBuilder lpReturnedString, int nSize, string lpFileName)
		{
			string value = lpDefault ?? string.Empty;
			if (File.Exists(lpFileName))
			{
				bool inSection = false;
				foreach (string rawLine in File.ReadAllLines(lpFileName, Encoding.Default))
				{
					string line = rawLine.Trim();
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), lpAppName, StringComparison.OrdinalIgnoreCase);
						continue;
					}
					int eq = line.IndexOf('=');
					if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), lpKeyName, StringComparison.OrdinalIgnoreCase))
					{
						value = line.Substring(eq + 1).Trim();
						if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
							value = value.Substring(1, value.Length - 2);
						break;
					}
				}
			}
			if (value.Length > nSize - 1)
				value = value.Substring(0, Math.Max(0, nSize - 1));
			lpReturnedString.Length = 0;
			lpReturnedString.Append(value);
			return (uint)value.Length;
		}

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
