/*
 * Summarises the scan records of one scan file for the scan-file and scan-type information
 * interfaces. Init walks every record once. It builds one child ScanFileInfo per scan type, which
 * counts that type's scans and combines their polarity. The parent collects distinct collision
 * energies, fragmentor voltages and scan method IDs in first-seen order, and MergeScanTypes then
 * ORs the child scan-type flags into the parent. SIM ions and MRM transitions are gathered lazily
 * by a second pass over the stored scan data, so Init must run before SIMIons or MRMTransitions is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Serves both as the whole-file summary and, for the values held in scanTypeInfo, as the
    /// summary of a single scan type.
    /// </summary>
    class ScanFileInfo : IBDAMSScanFileInformation, ICloneable, IEnumerable, IBDAMSScanTypeInformation
    {
        private MSScanData scanData;

        private ICoreList<double> collisionEnergies;

        private ICoreList<double> fragmentorVoltages;

        private DeviceType deviceType;

        private bool hasMSData;

        private IonizationMode ionModes;

        private IonPolarity ionPolarity;

		private List<IRange> mrmTransitions;
    
        private DoubleRange mzScanRange;

		private List<int> scanMethodNumbers;

        private MSScanType scanTypes;

		private List<double> simIons;

        private MSStorageMode spectrumFormat;

		private bool fixedCycleDataPresent;

		private Int64 totalScansPresent;

        /// <summary>
        /// Child summaries keyed by the exact scan type of each record; the children's own
        /// dictionaries stay empty.
        /// </summary>
        private Dictionary<MSScanType, ScanFileInfo> scanTypeInfo;

        internal ScanFileInfo()
		{
            collisionEnergies = new CoreList<double>();
            fragmentorVoltages = new CoreList<double>();
            deviceType = DeviceType.Unknown;
            hasMSData = true;
            ionModes = IonizationMode.Unspecified;
            ionPolarity = IonPolarity.Unassigned;
            scanMethodNumbers = new List<int>();
            scanTypes = MSScanType.Unspecified;
            spectrumFormat = MSStorageMode.Unspecified;
			fixedCycleDataPresent = false;
			totalScansPresent = 0;
            scanTypeInfo = new Dictionary<MSScanType, ScanFileInfo>();
        }

        // IBDAMSScanFileInformation properties

        public ICoreList<double> CollisionEnergies
        {
            get { return collisionEnergies; }
        }

        /// <summary>
        /// Builds a new array on each call, so callers can change it without touching
        /// collisionEnergies, while CollisionEnergies hands out the live list.
        /// </summary>
        public double [] CollisionEnergy
        {
            get
            {
                double[] energies = new double[collisionEnergies.Count];
                collisionEnergies.CopyTo(energies,0);
                return energies;
            }
        }

        public DeviceType DeviceType
        {
            get { return deviceType; }
        }

        public bool FileHasMassSpectralData
        {
            get { return hasMSData; }
        }

        public ICoreList<double> FragmentorVoltages
        {
            get { return fragmentorVoltages; }
        }

        public double[] FragmentorVoltage
        {
            get 
            {
                double[] voltages = new double[fragmentorVoltages.Count];
                fragmentorVoltages.CopyTo(voltages, 0);
                return voltages;
            }
        }

        public IonizationMode IonModes
        {
            get { return ionModes; }
        }

        public IonPolarity IonPolarity
        {
            get { return ionPolarity; }
        }

        /// <summary>
        /// Always reports ValueMeasurement, whatever the scan data holds.
        /// </summary>
        public MeasurementType MeaurementType
        {
            get { return MeasurementType.ValueMeasurement; }
        }

        /// <summary>
        /// Filled lazily by InitTransitions together with simIons, so the first read here also
        /// builds the SIM ion list; each call returns a new array.
        /// </summary>
        public IRange [] MRMTransitions
		{
			get
			{
				if (mrmTransitions == null)
				{
					InitTransitions();
				}
				return mrmTransitions.ToArray();
			}
		}

        public MSLevel MSLevel
        {
            get
            {
                MSLevel msLevel = MSLevel.All;
                foreach (ScanFileInfo info in scanTypeInfo.Values)
                {
                    // Each child's stored scan type is mapped through ToScanType and ToMSLevel and
                    // ORed into flags that start from MSLevel.All.
                    msLevel |= Enums.ToMSLevel(Enums.ToScanType(info.scanTypes));
                }
                return msLevel;
            }
        }

        public double MzScanRangeMaximum
        {
            get
            {
                // Both bounds read 0 while mzScanRange is null, such as before Init has run.
                if (mzScanRange != null)
                {
                    return mzScanRange.Max;
                }
                return 0;
            }
        }

        public double MzScanRangeMinimum
        {
            get
            {
                if (mzScanRange != null)
                {
                    return mzScanRange.Min;
                }
                return 0;
            }
        }

        public int [] ScanMethodNumbers
        {
            get { return scanMethodNumbers.ToArray(); }
        }

        public MSScanType ScanTypes
        {
            get { return scanTypes; }
        }

        public int ScanTypesInformationCount
        {
            get { return scanTypeInfo.Count; }
        }
        
        public double [] SIMIons
		{
			get
			{
				if (simIons == null)
				{
					InitTransitions();
				}
				return simIons.ToArray();
			}
		}

        public MSStorageMode SpectraFormat
        {
            get { return spectrumFormat; }
        }

        public long TotalScansPresent
        {
            get { return totalScansPresent; }
        }

        // IBDAMSScanFileInformation methods

        IBDAMSScanFileInformation IBDAMSScanFileInformation.Clone()
		{
			return Clone() as IBDAMSScanFileInformation;
        }

        public object Clone()
		{
			throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        public bool Contains(MSScanType key)
        {
            // This is a bitwise test, so a key with several flags returns true if any one of them
            // is present; for example, SelectedIon|MultipleReaction matches a file that has only
            // SIM scans.
            return (scanTypes & key) != 0;
        }

        public IBDAMSScanTypeInformation [] GetMSScanTypeInformation()
        {
            ScanFileInfo[] copy = new ScanFileInfo[scanTypeInfo.Count];
            scanTypeInfo.Values.CopyTo(copy, 0);
            return copy;
        }

        public IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType)
        {
            IBDAMSScanTypeInformation info = null;
            // Returns null for an absent type; the lookup matches keys exactly, so a combined flag
            // value finds no child.
            if (scanTypeInfo.ContainsKey(scanType))
            {
                info = scanTypeInfo[scanType];
            }
            return info;
        }

        public bool IsFixedCycleLengthDataPresent()
		{
			return fixedCycleDataPresent;
        }

        public bool IsMultipleSpectraPerScanPresent()
		{
			throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        public IRange MassRange
		{
			get { throw new ApplicationException(Resources.Msg_NotImplemented); }
		}

        public IEnumerator GetEnumerator()
		{
			throw new ApplicationException(Resources.Msg_NotImplemented);
		}

        public List<float> DispersionFieldValues
        {
            get
            {
                throw new ApplicationException(Resources.Msg_NotImplemented);
            }
        }

        public List<float> CompensationFieldValues
        {
            get
            {
                throw new ApplicationException(Resources.Msg_NotImplemented);
            }
        }
        // IBDAMSScanTypeInformation interface methods
        IonPolarity IBDAMSScanTypeInformation.IonPolarities 
        {
            get { return ionPolarity; }
        }

        MSScanType IBDAMSScanTypeInformation.MSScanType 
        {
            get { return scanTypes; }
        }

        double [] IBDAMSScanTypeInformation.MzOfInterest 
        {
            get { return SIMIons; }    
        }
        IBDAMSScanTypeInformation IBDAMSScanTypeInformation.Clone()
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        bool IBDAMSScanTypeInformation.Contains(double mzOfInterest)
        {
            foreach (double currentMzOfInterest in SIMIons)
            {
                // Matches only on exact double equality, so 500.1 does not match 500.1000001.
                if (currentMzOfInterest == mzOfInterest)
                {
                    return true;
                }
            }
            return false;
        }

        // package methods
        internal void Init(MSScanData scanData)
        {
            // Kept for InitTransitions, which rereads the records on demand.
            this.scanData = scanData;
            HashSet<int> scanMethods = new HashSet<int>();
            // The hash sets give quick duplicate checks, while the lists keep first-seen order.
            HashSet<double> ceVoltages = new HashSet<double>(); 
            HashSet<double> vVoltages = new HashSet<double>();
            ScanFileInfo scanInfo;
            foreach (ScanRecord record in scanData.ScanRecords)
            {
                MSScanType currentScanType = (MSScanType)record.ScanType;
                if (scanTypeInfo.ContainsKey(currentScanType))
                {
                    scanInfo = scanTypeInfo[currentScanType];
                }
                else 
                {
                    // The new child shares the same scanData and keeps this scan type for its
                    // lifetime.
                    scanInfo = new ScanFileInfo();
                    scanInfo.scanData = scanData;
                    scanInfo.scanTypes = currentScanType;
                    scanTypeInfo.Add(currentScanType, scanInfo);
                }
                if (!ceVoltages.Contains(record.CollisionEnergy))
                {
                    ceVoltages.Add(record.CollisionEnergy);
                    collisionEnergies.Add(record.CollisionEnergy);
                }
                if (!vVoltages.Contains(record.FragmentorVoltage))
                {
                    vVoltages.Add(record.FragmentorVoltage);
                    fragmentorVoltages.Add(record.FragmentorVoltage);
                }
                scanInfo.totalScansPresent++;
                // Polarity is folded twice: once into the child for this scan type and once into
                // the file-wide value.
                scanInfo.ionPolarity = CombinePolarity(scanInfo.ionPolarity, (IonPolarity)record.IonPolarity);
                ionPolarity = CombinePolarity(ionPolarity, (IonPolarity)record.IonPolarity);
                if (!scanMethods.Contains(record.ScanMethodID))
                {
                    scanMethodNumbers.Add(record.ScanMethodID);
                    scanMethods.Add(record.ScanMethodID);
                }
            }
            // The m/z range comes from the scan data as a whole, not from the records walked
            // above.
            mzScanRange = scanData.GetMzScanRange();
            MergeScanTypes();
            // The file total is the record count, which equals the sum of the per-type
            // totalScansPresent counts incremented above.
            totalScansPresent = scanData.ScanRecords.Count;
        }

        private void InitTransitions()
        {
            mrmTransitions = new List<IRange>();
            simIons = new List<double>();
            // Duplicate detection here depends on how MinMaxRange defines equality and hashing.
            HashSet<IRange> transitions = new HashSet<IRange>();
            HashSet<double> sim = new HashSet<double>();
            foreach (ScanRecord record in scanData.ScanRecords)
            {
                MSScanType currentScanType = (MSScanType)record.ScanType;
                switch (currentScanType)
                {
                    case MSScanType.SelectedIon:
                        if (!sim.Contains(record.MzOfInterest))
                        {
                            simIons.Add(record.MzOfInterest);
                            sim.Add(record.MzOfInterest);
                        }
                        break;
                    case MSScanType.MultipleReaction:
                        SpectrumData currentSpectrum = record.SpectrumData;
                        // Stepped spectra add no transitions; other spectra add one transition per
                        // product m/z.
                        if (!(currentSpectrum is SteppedSpectrumData))
                        {
                            foreach (double product in currentSpectrum.MZValues)
                            {
                                // The precursor m/z is one bound and the product m/z is the other;
                                // a record at 300 with products 150 and 200 yields (300,150) and
                                // (300,200).
                                IRange transition = new MinMaxRange(record.MzOfInterest, product);
                                transition.DataUnit = DataUnit.Mz;
                                transition.DataValueType = DataValueType.PositionFlag;
                                if (!transitions.Contains(transition))
                                {
                                    mrmTransitions.Add(transition);
                                    transitions.Add(transition);
                                }
                            }
                        }
                        break;
                }
            }
        }

        private void MergeScanTypes()
        {
            foreach (ScanFileInfo info in scanTypeInfo.Values)
            {
                // scanTypes starts as Unspecified, so after this loop it holds the union of every
                // record's scan type.
                scanTypes |= info.scanTypes;
                ionPolarity = CombinePolarity(ionPolarity, info.ionPolarity);
                foreach (int scanMethod in info.ScanMethodNumbers)
                {
                    if (!scanMethodNumbers.Contains(scanMethod))
                    {
                        scanMethodNumbers.Add(scanMethod);
                    }
                }
                
            }
        }

        /// <summary>
        /// Combines two polarities as a join. Unassigned as the first value yields the second
        /// value, and equal values stay the same. Positive or Negative with an opposite value or
        /// Mixed gives Mixed, and Mixed first always gives Mixed. For example, Positive with
        /// Negative gives Mixed, and Unassigned with Negative gives Negative.
        /// </summary>
        public static IonPolarity CombinePolarity(IonPolarity p1, IonPolarity p2)
        {
            IonPolarity p = IonPolarity.Unassigned;
            switch (p1)
            {
                case IonPolarity.Unassigned:
                    p = p2;
                    break;
                case IonPolarity.Mixed:
                    p = IonPolarity.Mixed;
                    break;
                case IonPolarity.Positive:
                    switch (p2)
                    {
                        case IonPolarity.Positive:
                        case IonPolarity.Unassigned:
                            p = IonPolarity.Positive;
                            break;
                        case IonPolarity.Negative:
                        case IonPolarity.Mixed:
                            p = IonPolarity.Mixed;
                            break;
                    }
                    break;
                case IonPolarity.Negative:
                    switch (p2)
                    {
                        case IonPolarity.Negative:
                        case IonPolarity.Unassigned:
                            p = IonPolarity.Negative;
                            break;
                        case IonPolarity.Positive:
                        case IonPolarity.Mixed:
                            p = IonPolarity.Mixed;
                            break;
                    }
                    break;
            }
            return p;
        }
    }
}
