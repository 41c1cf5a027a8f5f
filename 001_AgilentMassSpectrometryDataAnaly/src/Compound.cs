/*
 * Compound gathers one compound read from an acquisition method's MRM or SIM scan element: its
 * name, ISTD flag, group, precursor m/z, product ions and DMRM timing. Its scan elements are kept
 * in a dictionary keyed by m/z, and GetScanElement looks them up by that key. An MRM compound
 * starts with one product ion and its transition keyed by that product m/z, while a SIM compound
 * has no product ions and keys its element by the precursor m/z. MergeScanElements folds another
 * compound's elements in, extending both ProductIonMZs and the dictionary.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// This class represents the compound once it is identified fromm the Acquisition method.
   /// It is lighter weight than the MS1Compound object from sampleinfo data.
   /// </summary>
    internal class Compound : IAcquisitionCompound
    {
        private string name;
        private bool isISTD;
        private string group;
        private double precursorIon;
        private List<double> productIons;
        private Dictionary<double, IScanElement> scanElements;
        private MSScanType scanType;
        private ITimeSegment timeSegment;
        private bool isDMRM;
        private bool isEnabled;
        private double scheduledRT;
        private double leftRTDelta;
        private double rightRTDelta;

        //Constructor :: 
        internal Compound(MRMScanElement mrmScan, ITimeSegment timeSegment)
        {
            this.name = mrmScan.CompoundName;
            this.isISTD = mrmScan.IsISTD;
            this.group = mrmScan.CompoundGroup;
            this.precursorIon = mrmScan.Ms1mz;
            this.productIons = new List<double>();
            this.productIons.Add(mrmScan.Ms2mz);
            this.scanElements = new Dictionary<double, IScanElement>();
            // Keyed by the product m/z, so GetScanElement(mrmScan.Ms2mz) returns this transition.
            this.scanElements.Add(mrmScan.Ms2mz, mrmScan);
            this.scanType = MSScanType.MRM;
            this.timeSegment = timeSegment;
            this.isDMRM = mrmScan.IsDMRM;
            this.isEnabled = mrmScan.IsEnabled;
            this.scheduledRT = mrmScan.ScheduledRT;
            this.leftRTDelta = mrmScan.LeftRTDelta;
            this.rightRTDelta = mrmScan.RightRTDelta;
        }
        //Constructor :: 
        internal Compound(SIMScanElement simScan, ITimeSegment timeSegment)
        {
            this.name = simScan.CompoundName;
            this.isISTD = simScan.IsISTD;
            this.group = simScan.CompoundGroup;
            this.precursorIon = simScan.MZ;
            productIons = new List<double>();
            scanElements = new Dictionary<double, IScanElement>();
            //No structured by product ions, use precursor ion instead
            this.scanElements.Add(this.precursorIon, simScan);
            this.scanType = MSScanType.SIM;
            this.timeSegment = timeSegment;
            // isEnabled is not assigned here, so a SIM compound reports IsEnabled as false.
            this.isDMRM = false;
            this.scheduledRT = 0.0;
            this.leftRTDelta = 0.0;
            this.rightRTDelta = 0.0;
        }

        #region IAcquisitionCompound interface members
        public string Name
        {
            get { return name; }
        }

        public ITimeSegment TimeSegment
        {
            get { return timeSegment; }
        }

        public MSScanType ScanType
        {
            get { return scanType; }
        }

        public bool IsISTD
        {
            get { return isISTD; }
        }

        public string Group
        {
            get { return this.group; }
        }

        public double PrecursorIonMZ
        {
            get { return precursorIon; }
        }

        public List<double> ProductIonMZs
        {
            // Returns the stored list itself, so changes made by a caller show up in this
            // compound.
            get { return productIons; }
        }

        public bool IsDMRM
        {
            get { return isDMRM; }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
        }

        public double ScheduledRT
        {
            get { return scheduledRT; }
        }
        public double LeftRTDelta
        {
            get { return leftRTDelta; }
        }
        public double RightRTDelta
        {
            get { return rightRTDelta; }
        }
        #endregion IAcquisitionCompound interface members

        #region Methods
        public IScanElement GetScanElement(double mz)
        {
            // Matching is exact double equality: a key of 150.1 is not found by 150.1000001, and
            // null is returned.
            if (!this.scanElements.ContainsKey(mz))
            {
                return null;
            }
            else
                return this.scanElements[mz];
        }
        internal void MergeScanElements(Compound otherCompound)
        {
            foreach (KeyValuePair<double, IScanElement> pair in otherCompound.scanElements)
            {
                //product ion
                double mz = pair.Key;
                // The m/z is appended even if it is already present, so ProductIonMZs can hold
                // repeats; merging a compound keyed by 150.0 into one that already has 150.0 gives
                // two 150.0 entries but one scan element.
                this.productIons.Add(mz);
                //scnElements
                if (! this.scanElements.ContainsKey(mz))
                {
                   // On a repeated m/z the existing element is kept, and skipping Add avoids its
                   // duplicate-key exception.
                   this.scanElements.Add(mz, pair.Value);
                }
            }
        }
        #endregion Methods
    }
}
