// Stands in for the unknowns-analysis TIC analysis: the data reader it opens a sample with (the repo's .d reader,
// stubs/...DataAccess) and the signals acquired in a sample (MS first, then the device signals of the instrument
// curves), the way 027's MSDataAccess.GetAcquiredSignals lists them.
using System.Collections.Generic;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public static class TICAnalysis
    {
        public static IDataAccess CreateDataAccess()
        {
            return new DataAccess(true);
        }

        public static Signal[] GetSignals(IDataAccess dataAccess)
        {
            var signals = new List<Signal>();
            IBDAFileInformation fileInfo = dataAccess.FileInformation;
            if (fileInfo == null)
            {
                return signals.ToArray();
            }
            if (fileInfo.IsMSDataPresent())
            {
                signals.Add(new Signal());
            }
            if (fileInfo.IsNonMSDataPresent())
            {
                foreach (DataRow device in fileInfo.GetDeviceTable(StoredDataType.InstrumentCurves).Rows)
                {
                    string deviceName = (string)device["Name"];
                    int ordinalNumber = (int)device["OrdinalNumber"];
                    foreach (DataRow signal in fileInfo.GetSignalTable((string)device["DisplayName"], StoredDataType.InstrumentCurves).Rows)
                    {
                        signals.Add(new Signal(deviceName, ordinalNumber, (string)signal["SignalName"]));
                    }
                }
            }
            return signals.ToArray();
        }
    }
}
