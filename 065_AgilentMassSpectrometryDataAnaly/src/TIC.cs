using System;
using System.Text;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The Total Ion Chromatogram.
    /// 
    /// Gets its data TIC in the ScanRecord.
    /// </summary>
    class TIC: Chromatogram
    {

        internal TIC(INumericFormat numberFormat)
            : base(numberFormat)
        {
        }

        #region Protected Methods
        /// <summary>
        /// The TIC gets its data directly from the ScanRecord
        /// </summary>
        /// <param name="scanRecord">ScanRecord to take data from</param>
        /// <param name="chromFilter">Filter used to determine eligibility</param>
        /// <returns>The target value</returns>
        protected override double GetYValue(MSScanData scanData, ScanRecord scanRecord, ChromatogramFilter chromFilter)
        {
            // Uses the total ion current stored on each record, so no spectrum has to be read.
            return scanRecord.TIC;
        }

        protected override ChromType GetChromType()
        {
            return ChromType.TotalIonCurrent;
        }

        protected override string GetTitle(MSScanData scanData, IPSetExtractChrom filter)
        {
            StringBuilder sb = new StringBuilder(256);
            bool isPositive = true;
            // Sets the title sign; when the polarity is Ambiguous or Both it follows the first
            // record and stays "+" when there are no records.
            switch (filter.IonPolarityFilter)
            {
                case IonPolarity.Positive:
                    {
                        isPositive = true;
                        break;
                    }
                case IonPolarity.Negative:
                    {
                        isPositive = false;
                        break;
                    }
                // IonPolarity.Ambiguous is the same value as Both.
                case IonPolarity.Both:
                    {
                        if (scanData.ScanRecords.Count > 0)
                        {
                            isPositive = scanData.ScanRecords[0].IonPolarity == (int)IonPolarity.Positive;
                        }
                        break;
                    }
            }

            MSScanType scanType = (MSScanType)MSScanTypeUtils.MRM;          // default to MRM.
            // The catch covers an empty record list, leaving the MRM default in place.
            try 
            {
                scanType = (MSScanType)scanData.ScanRecords[0].ScanType;
            } 
            catch (Exception)
            {
                // Do Nothing - just used to set the prefix of MRM, SIM or the name of the scan.
            }


            string scanTypeName = null;
            // Compared as integers because MRM has no named MSScanType member.
            if ((int)MSScanTypeUtils.MRM == (int)scanType)
            {
                scanTypeName = "MRM";
            }
            else if(MSScanType.SingleIonMonitoring == scanType)
            {
                scanTypeName = "SIM";
            }
            else
            {
                scanTypeName = BaseUtilities.GetEnumString(scanType, false);
            }

            sb.Append(isPositive ? "+" : "-");
            sb.Append(" TIC ");
            sb.Append(scanTypeName);
            sb.Append(" (** -> **) ");
            sb.Append(System.IO.Path.GetFileName(scanData.DataDirectory));

            // Count here is the chromatogram's point count, so this must run after the data has
            // been loaded.
            if (this.Count == 0)
            {
                sb.Append("   ***NO DATA POINTS***");
            }
            return sb.ToString();
        }
        #endregion
    } // class TIC
} // Agilent.MassSpectrometry.DataAnalysis.Quantitative
