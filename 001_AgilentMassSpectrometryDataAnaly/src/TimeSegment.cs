/*
 * Collects the scan elements of one acquisition time window and files them three ways: by scan
 * type, as compounds keyed by name and precursor m/z, and as triggered MRM transitions grouped by
 * compound name. AddScanElement is the entry point that routes each element, and AddCompound folds
 * repeat entries of a compound into one. The getters return arrays or lists built from these
 * collections. A segment created with only a start time stays open-ended until SetEndTime narrows
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class TimeSegment : ITimeSegment
    {
        private int index;
        private double startTime;
        private double endTime;
        /// <summary>
        /// Holds only the elements that AddScanElement keeps; non-primary MRM transitions go to
        /// triggeredMRMs instead.
        /// </summary>
        private Dictionary<MSScanType, List<IScanElement>> scans;
        /// <summary>
        /// Keyed by GetKey text, so GetCompounds returns compounds in key order rather than the
        /// order they were added.
        /// </summary>
        private SortedList<string, Compound> compounds;
        private Dictionary<string, List<MRMScanElement>> triggeredMRMs;

        /// <summary>
        /// Counts every DMRM element passed to AddScanElement, primary or not.
        /// </summary>
        public int _nDMRMs;


        internal TimeSegment(int index, double startTime)
            : this(index, startTime, double.MaxValue)
        {
        }

        public TimeSegment(int index, double startTime, double endTime)
        {
            this.index = index;
            this.startTime = startTime;
            this.endTime = endTime;
            this.scans = new Dictionary<MSScanType, List<IScanElement>>();
            this.compounds = new SortedList<string, Compound>();
            this.triggeredMRMs = new Dictionary<string, List<MRMScanElement>>();
        }

        public int Index
        {
            get { return index; }
        }

        public double StartTime
        {
            get { return startTime; }
        }

        public double EndTime
        {
            get { return endTime; }
        }

        public int DynamicMRMScanElementCount
        {
            get
            {
                return _nDMRMs;
            }
        }

        public int TriggeredMRMScanElementCount
        {
            get
            {
                // Counts the compound names that have triggered transitions, not the transitions
                // themselves: three triggered MRMs for one compound give 1.
                return triggeredMRMs.Count;
            }
        }

        internal void SetEndTime(double endTime)
        {
            // An end time at or before the start is ignored without error, and the segment keeps
            // its previous end.
            if (endTime > startTime)
            {
                this.endTime = endTime;
            }
        }

        internal void AddScanElement(IScanElement scan)
        {
            bool addScanToList = true;
            if (scan.ScanType == MSScanType.MultipleReaction)
            {
                MRMScanElement mrm = (MRMScanElement)scan;
                // A primary transition defines a compound and stays in the scan list; any other
                // transition is filed only under its compound name as a triggered MRM.
                if (mrm.IsPrimaryMRMTransition)
                {
                    AddCompound(new Compound(mrm, this));
                }
                else
                {
                    AddTriggeredMRM(mrm);
                    addScanToList = false;
                }

                if (mrm.IsDMRM)
                {
                    _nDMRMs++;
                }
            }
            else if (scan.ScanType == MSScanType.SelectedIon)
            {
                AddCompound(new Compound((SIMScanElement)scan, this));
            }
            if (addScanToList)
            {
                if (!scans.ContainsKey(scan.ScanType))
                {
                    scans.Add(scan.ScanType, new List<IScanElement>());
                }
                scans[scan.ScanType].Add(scan);
            }
        }

        internal void AddCompound(Compound compoundCandidate)
        {
            bool mergeCompounds = false;
            string key = GetKey(compoundCandidate);
            if (compounds.ContainsKey(key))
            {
                Compound compoundInList = compounds[key];
                // For DMRM methods, group scan elements for the same compound.
                if (compoundInList.PrecursorIonMZ == compoundCandidate.PrecursorIonMZ)
                {
                    compoundInList.MergeScanElements(compoundCandidate);
                    mergeCompounds = true;
                }
            }
            if (!mergeCompounds)
            {
                compounds.Add(key, compoundCandidate);
            }
        }

        private void AddTriggeredMRM(MRMScanElement mrm)
        {
            List<MRMScanElement> trigList = null;
            if (triggeredMRMs.TryGetValue(mrm.CompoundName, out trigList))
            {
                trigList.Add(mrm);
            }
            else
            {
                trigList = new List<MRMScanElement>();
                trigList.Add(mrm);
                triggeredMRMs.Add(mrm.CompoundName, trigList);
            }
        }

        internal static string GetKey(Compound compound)
        {
            return GetKey(compound.Name, compound.PrecursorIonMZ);
        }

        internal static string GetKey(string name, double precursorIon)
        {
            // The key is the name followed by the m/z in the current culture's default number
            // format: Caffeine with precursor 195.1 gives Caffeine195.1.
            return name + precursorIon;
        }

        public bool Contains(double rt)
        {
            // Both ends are inclusive: with a start of 2.0 and an end of 5.0, the times 2.0 and
            // 5.0 are both contained.
            return StartTime <= rt && rt <= EndTime;
        }

        public IAcquisitionCompound[] GetCompounds()
        {
            List<IAcquisitionCompound> compoundList = new List<IAcquisitionCompound>();
            foreach (Compound compound in this.compounds.Values)
            {
                compoundList.Add(compound);
            }
            return compoundList.ToArray();
        }

        public IScanElement[] GetScanElements()
        {
            List<IScanElement> scanList = new List<IScanElement>();
            foreach (List<IScanElement> scanTypeList in scans.Values)
            {
                scanList.AddRange(scanTypeList);
            }
            return scanList.ToArray();
        }

        public IScanElement[] GetScanElements(MSScanType scanType)
        {
            // Returns a copy, so changing the array leaves the stored list alone; a scan type with
            // no elements gives an empty array.
            List<IScanElement> scanList = scans.ContainsKey(scanType) ? scans[scanType] : new List<IScanElement>();
            return scanList.ToArray();
        }

        public double[] GetPrecursorIons()
        {
            List<double> precursorIonList = new List<double>();
            foreach (Compound compound in this.compounds.Values)
            {
                precursorIonList.Add(compound.PrecursorIonMZ);
            }
            // Sorted ascending after collection; compounds that share a precursor m/z each add it,
            // so values can repeat.
            precursorIonList.Sort();
            return precursorIonList.ToArray();
        }

        public IAcquisitionCompound GetCompound(string compoundName, double precursorIon)
        {
            string key = GetKey(compoundName, precursorIon);
            if (compounds.ContainsKey(key))
            {
                return compounds[key];
            }
            return null;
        }

        public List<MRMScanElement> GetTriggeredMRMs(string compoundName)
        {
            List<MRMScanElement> triggeredMRMList = null;
            // A null name or an unknown compound gives a new empty list; a known compound gives
            // the stored list itself, so adding to it changes the segment.
            return (compoundName != null && triggeredMRMs.TryGetValue(compoundName, out triggeredMRMList)) ? triggeredMRMList : new List<MRMScanElement>();
        }
    }
}
