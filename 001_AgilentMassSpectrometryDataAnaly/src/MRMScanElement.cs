using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents an MRM quantitative transition defined by an MS1 m/z precursor and an
    /// MS2 m/z product ion.
    /// </summary>
    /// 
    public class MRMScanElement : SingleCompoundScanElement
    {
        private double ms1mz;
        private double ms2mz;
        private bool primaryMRMTransition;
        private bool _dmrm=false;
        private double _scheduledRT;
        private double _leftRTDelta;
        private double _rightRTDelta;
        private bool _isEnabled;

        /// <summary>
        /// This constructor sets up a MRMScanElement object based on an input XmlNode.
        /// </summary>
        /// <param name="scanElementNode">Reference to the XmlNode scanElement.</param>
        /// <param name="dmrm">Flag indicating whether the mode is DMRM or not.</param>
        /// <param name="isGC">Flag indicating whether the scan elment is being collected via GC or not.</param>
        public MRMScanElement(XmlNode scanElementNode, bool dmrm, bool isGC)
            : base(MSScanType.MRM, scanElementNode)
        {
            //Populate Data members
            this.ms1mz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            // Precursor and product are the low ends of the MS1 and MS2 ranges.
            this.ms2mz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            primaryMRMTransition = false;
            string element = GetElementText(scanElementNode, "isPrimaryMRM");
            // A missing isPrimaryMRM element makes the transition primary. Any text other than
            // "true", in any case, makes it not primary.
            if (element == null)
            {
                //Default is PrimaryMRMTransition if not specified
                this.primaryMRMTransition = true;
            }
            else if (element.ToLower() == "true")
            {
                this.primaryMRMTransition = true;
            }
            this._dmrm = dmrm;
            // Without DMRM, IsEnabled stays false and scheduled RT and both deltas stay 0.
            // Compounds built from such elements also report IsEnabled false.
            if (dmrm)
            {
                //initializeded to false to make sure it's valid in the acqMethod.xml
                this._isEnabled = false;

                // The attribute must read "true" in any case, or be absent, to enable the
                // transition.
                XmlAttribute attr = scanElementNode.Attributes["isEnabled"];
                //should be true or false, must default to true
                if (attr == null || attr.Value.ToLower() == "true")
                {
                    this._isEnabled = true;
                }
                if (isGC)
                {
                    this._scheduledRT = ParseElementAsDouble(scanElementNode, "retTime");
                    // GC stores both deltas on the element; after the next line left and right
                    // hold their own values.
                    this._leftRTDelta = this._rightRTDelta = ParseElementAsDouble(scanElementNode, "leftRTDelta");
                    this._rightRTDelta = ParseElementAsDouble(scanElementNode, "rightRTDelta");
                }
                else
                {
                    // LC stores one window on the scanSegment, two levels up, and uses it for both
                    // sides. Example: scheduledTime 6.2 and timeWindow 0.5 give RT 6.2 with deltas
                    // 0.5 and 0.5.
                    XmlNode parentNode = scanElementNode.ParentNode.ParentNode;
                    this._scheduledRT = ParseElementAsDouble(parentNode, "scheduledTime");
                    this._leftRTDelta = this._rightRTDelta = ParseElementAsDouble(parentNode, "timeWindow");
                }
            }
        }

        /// <summary>
        /// Get MS1 precursor ion m/z.
        /// </summary>
        public double Ms1mz
        {
            get { return ms1mz; }
        }

        /// <summary>
        /// Get MS2 product ion m/z.
        /// </summary>
        public double Ms2mz
        {
            get { return ms2mz; }
        }
        /// <summary>
        /// Get DMRM mode.
        /// </summary>
        public bool IsDMRM
        {
            get { return _dmrm; }
        }
        /// <summary>
        /// Get whether or not the MRM is enabled or disabled
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
        }
        
        /// <summary>
        /// Get scheduled RT.
        /// </summary>
        public double ScheduledRT
        {
            get { return _scheduledRT; }
        }
        
        /// <summary>
        /// Get Left DMRM time delta.
        /// </summary>
        public double LeftRTDelta
        {
            get { return _leftRTDelta; }
        }
        
        /// <summary>
        /// Get Right DMRM time delta.
        /// </summary>
        public double RightRTDelta
        {
            get { return _rightRTDelta; }
        }

        /// <summary>
        /// Get whether the transition is a primary MRM transition.
        /// </summary>
        public bool IsPrimaryMRMTransition
        {
            get { return primaryMRMTransition; }
        }
    }
}
