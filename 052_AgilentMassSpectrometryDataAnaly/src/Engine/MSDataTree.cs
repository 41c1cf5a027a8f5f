// Plain stand-in for the indexed-data engine of this assembly: MS scans indexed by retention time.
// Index file (AcqData/MSTree.bin): DataHeader, then the MS tree (scan count; per scan: id, time,
// scan type, polarity, TIC, base-peak abundance, m/z of interest), then the non-MS tree.
// MRM/SIM file (AcqData/MRMSIM.bin): per transition or ion, its m/z values and (time, abundance) points.
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
    public class MSDataTree : IMSDataTree
    {
        private class ScanEntry
        {
            public int ScanID, ScanType, IonPolarity;
            public double ScanTime, TIC, BasePeakValue, MzOfInterest;
        }

        private readonly List<ScanEntry> scans = new List<ScanEntry>();
        private readonly SortedDictionary<string, List<double[]>> mrmSim = new SortedDictionary<string, List<double[]>>(StringComparer.Ordinal);

        public MSDataTree(AccessType access)
        {
            Header = new DataHeader();
        }

        public DataHeader Header { get; private set; }

        public void AddScanRecord(ScanRecord record, MSDataPoint point)
        {
            scans.Add(new ScanEntry
            {
                ScanID = record.ScanID,
                ScanTime = record.ScanTime,
                ScanType = record.ScanType,
                IonPolarity = record.IonPolarity,
                TIC = record.TIC,
                BasePeakValue = record.BasePeakAbundance,
                MzOfInterest = record.MzOfInterest
            });
        }

        /// <summary>
        /// Collects one trace per MRM transition or SIM ion (precursor and product m/z) from the
        /// MRM and SIM scan records. The acquisition method, when given, must name the transitions;
        /// a record whose precursor it does not hold fails the conversion.
        /// </summary>
        public void ConvertMrmSimData(string dataFileName, QuantDataAccess dataAccess, AcquisitionMethod acqMethod)
        {
            mrmSim.Clear();
            MSScanData scanData = dataAccess.ScanData;
            HashSet<double> precursors = null;
            if (acqMethod != null)
            {
                precursors = new HashSet<double>();
                CompoundMap compounds = acqMethod.GetCompoundMap();
                for (int c = 0; c < compounds.Count; c++)
                    precursors.Add(Math.Round(compounds[c].PrecursorIonMZ, 1));
            }
            for (int i = 0; i < scanData.ScanRecordCount; i++)
            {
                ScanRecord record = scanData[i];
                int type = record.ScanType;
                if ((type & ((int)MSScanType.MultipleReaction | (int)MSScanType.SelectedIon)) == 0)
                    continue;
                if (precursors != null && !precursors.Contains(Math.Round(record.MzOfInterest, 1)))
                    throw new ApplicationException("Acquisition method has no transition for m/z " + record.MzOfInterest);
                string key = ((MSScanType)type).ToString() + ":" + record.MzOfInterest.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                List<double[]> trace;
                if (!mrmSim.TryGetValue(key, out trace))
                    mrmSim.Add(key, trace = new List<double[]>());
                trace.Add(new[] { record.ScanTime, record.TIC });
            }
        }

        public void WriteMrmSimData(BinaryWriter bw)
        {
            bw.Write(mrmSim.Count);
            foreach (KeyValuePair<string, List<double[]>> trace in mrmSim)
            {
                bw.Write(trace.Key);
                bw.Write(trace.Value.Count);
                foreach (double[] p in trace.Value)
                {
                    bw.Write(p[0]);
                    bw.Write(p[1]);
                }
            }
        }

        public void Write(BinaryWriter bw)
        {
            Header.Write(bw);
            bw.Write(scans.Count);
            foreach (ScanEntry s in scans)
            {
                bw.Write(s.ScanID);
                bw.Write(s.ScanTime);
                bw.Write(s.ScanType);
                bw.Write(s.IonPolarity);
                bw.Write(s.TIC);
                bw.Write(s.BasePeakValue);
                bw.Write(s.MzOfInterest);
            }
        }

        public void Dispose()
        {
            scans.Clear();
            mrmSim.Clear();
        }
    }
}
