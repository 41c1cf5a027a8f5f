/*
 * Converts chromatogram x values (ranges, range collections, single values, peaks and arrays) from
 * the application's chosen units into the default chromatogram unit, minutes. It can also bring
 * them back to zero device delay. Conversions go through the acquisition metadata object, which
 * must be set first, through AcquisitionMetaData or SetAcquisitionMetaDataDeviceTable. When that
 * object also implements IUnitsConverterDelayed, each conversion temporarily sets its
 * CurrentDelayTime and restores the saved value in a finally block. Delays come either from the MS
 * device values set with SetMSDeviceDelayInfo or from a device table row matched by display name,
 * and only once DelayInitialized is true. Close clears the metadata, the table and all delay
 * state.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Text;

using BUF = Agilent.MassSpectrometry.DataAnalysis.DataAccess.BDADbgUtilityFunctions;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This class manages <see cref="T:Agilent.MassSpectrometry.DataAnalysis.PSetUnits">PSetUnits</see>.
    /// </summary>
    internal class UnitConverterMgr : DisposableBase
    {
        #region Member Variables

        /// <summary>
        /// Application units that conversions read from; replaced by a copy in SetUnitValue.
        /// </summary>
        private IPSetUnits m_PSetUnits = null;
        /// <summary>
        /// Target unit set for chromatogram conversions; it differs from a fresh PSetUnits only in
        /// its chromatogram x unit being minutes.
        /// </summary>
        private IPSetUnits m_DefaultChromPSetUnits = null;
        private IAcqMetaData m_AcqMetaDataRef = null;
        /// <summary>
        /// The same object as m_AcqMetaDataRef when that object supports delayed conversion,
        /// otherwise null; every delay save/restore is guarded on this being non-null.
        /// </summary>
        private IUnitsConverterDelayed m_UnitConverterDelayed = null;
        /// <summary>
        /// Rows are looked up by their DisplayName column and supply the UserDelay and
        /// UserDelayUsed values for devices other than MS.
        /// </summary>
        private DataTable m_DeviceTableRef = null;

        private bool m_IsDelayInitialized = false; //Flag that indicates whether device delay table is initialized

        /// <summary>
        /// Delay and its used flag for the MS device, set by SetMSDeviceDelayInfo rather than read
        /// from the device table.
        /// </summary>
        private double m_MSDeviceDelay = 0.0;    //MS delay
        private bool m_UseMSDeviceDelay = false; //MS delay used

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public UnitConverterMgr()
        {
            m_PSetUnits = new PSetUnits();
            // Chrom's default x unit is Time, not MZ
            m_DefaultChromPSetUnits = new PSetUnits();
            // Only the chromatogram x unit is changed, so converting with this set lands
            // chromatogram times in minutes.
            m_DefaultChromPSetUnits.ChromXValueUnitType = CGC.DEFAULT_CHROM_X_DATAUNIT;
        }

        #endregion constructors

        #region Functions

        /// <summary>
        /// Cleanup function releases all the allocated memory.
        /// </summary>
        protected override void Cleanup()
        {
            try
            {
                // Close drops the metadata, table and delay state before the units are released;
                // any exception is traced and rethrown.
                Close();

                m_PSetUnits = null;
                base.Cleanup();
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
        }

        /// <summary>
        /// Releases the references and resets the delay information.
        /// </summary>
        public void Close()
        {
            m_AcqMetaDataRef = null;
            m_UnitConverterDelayed = null;
            m_DeviceTableRef = null;

            m_IsDelayInitialized = false;
            m_MSDeviceDelay = 0.0;    //MS delay
            m_UseMSDeviceDelay = false; //MS delay used
        }

        /// <summary>
        /// This function sets unit type for this object.The object created from this class uses this unit type.
        /// </summary>
        /// <param name="psetUnits"> This parameter specifies the unit types. </param>
        /// <exception cref="ArgumentNullException" >
        /// <para>'<I>psetUnits</I>' cannot be null.</para>
        /// </exception>
        public void SetUnitValue(IPSetUnits psetUnits)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                if (psetUnits == null)
                    throw new ArgumentNullException(Resources.SetUnitValue,
                        Resources.PSetUnit_Parameter_Cannot_Be_Null);
                // A copy is stored, so later changes to the caller's object do not alter how this
                // manager converts.
                m_PSetUnits = psetUnits.Clone();
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns the stored reference itself, so changes made through it affect later
        /// conversions.
        /// </summary>
        public IPSetUnits PSetDataUnits { get { return m_PSetUnits; } }

        /// <summary>
        /// Given a particular unit and Value Type, retrieves the digits and precision type.
        /// </summary>
        /// <param name="unit">Unit of conversion (UVWavelength, MZ, Minute).</param>
        /// <param name="dvType">Data ValueType.</param>
        public void GetUnitsPrecisionAndType(DataUnit unit, DataValueType dvType, out int digits, out DisplayPrecisionType displayPrecisionType)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                displayPrecisionType = DisplayPrecisionType.Unspecified;
                digits = 0;
                // If either the value type or the unit is unspecified, no lookup is made and the
                // outputs stay Unspecified and 0 digits; otherwise a missing precision entry
                // throws.
                if (!dvType.Equals(DataValueType.Unspecified) && !unit.Equals(DataUnit.Unspecified))
                {
                    IPrecisionInfo precInfo = PrecisionLibrary.GetPrecision(dvType, unit);
                    if (precInfo != null)
                    {
                        displayPrecisionType = precInfo.PrecisionType;
                        digits = (int)precInfo.Digits;
                    }
                    else
                    {
                        throw new ArgumentNullException(Resources.Precision_Not_Found);
                    }
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// This function sets Units and precision for given range.
        /// </summary>
        public void SetUnitsPrecisionAndType(ref RangeCollection sRange, DataUnit unit, DataValueType dvType)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {

                DisplayPrecisionType type;
                int digit = 0;
                // The precision lookup runs before the null check on sRange, so a unit and type
                // pair with no precision entry throws even when sRange is null; a null sRange
                // otherwise does nothing.
                IPrecisionInfo precInfo = PrecisionLibrary.GetPrecision(dvType, unit);
                if (precInfo != null)
                {
                    type = precInfo.PrecisionType;
                    digit = (int)precInfo.Digits;
                }
                else
                {
                    throw new ArgumentNullException(Resources.Precision_Not_Found);
                }
                if (sRange != null)
                {
                    sRange.InitializeUnitsAndPrecision(unit, dvType, type, digit);
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        public void SetUnitsPrecisionAndType(ref IRange range, DataUnit unit, DataValueType dvType)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                DisplayPrecisionType type;
                int digit = 0;
                // Unlike the RangeCollection overload, a null range here throws
                // InvalidOperationException.
                if (range != null)
                {
                    IPrecisionInfo precInfo = PrecisionLibrary.GetPrecision(dvType, unit);

                    if (precInfo != null)
                    {
                        type = precInfo.PrecisionType;
                        digit = (int)precInfo.Digits;
                    }
                    else
                    {
                        throw new ArgumentNullException(Resources.Precision_Not_Found);
                    }
                    range.DataUnit = unit;
                    range.DataValueType = dvType;
                    range.PrecisionDigits = digit;
                    range.PrecisionType = type;
                }
                else
                {
                    throw new InvalidOperationException(Resources.Range_Cannot_Be_Null);
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        public bool ConvertExtractedObjectToAppUnits(IConvertibleValueContainer valueContainter)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            bool result = false;
            // Extraction results are converted with the delay forced to 0. The previous delay is
            // saved before the try so that the finally block restores it even when a check or the
            // conversion throws.
            double delaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                delaySave = m_UnitConverterDelayed.CurrentDelayTime;
                m_UnitConverterDelayed.CurrentDelayTime = 0;
            }

            try
            {
                if (m_PSetUnits == null)
                    throw new InvalidOperationException(Resources.PSetUnits_Expected_To_Be_Not_Null);
                if (m_AcqMetaDataRef == null)
                    throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);
                result = valueContainter.ConvertUnits(m_PSetUnits, m_AcqMetaDataRef);

            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = delaySave;
                }
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
            return result;
        }

        public void ConvertToDefChromUnits(double delay, ref RangeCollection ranges)
        {
            if (ranges == null)
            {
                return;
            }

            if (m_AcqMetaDataRef == null)
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);

            // An empty collection skips both unit checks and is still passed to ConvertUnits. A
            // non-empty one already in minutes is left as is. Any other unit must match the
            // application's chromatogram x unit, or an ArgumentException is thrown.
            if (!ranges.IsEmpty())
            {
                // Already converted?
                if (ranges.DataUnit.Equals(CGC.DEFAULT_CHROM_X_DATAUNIT))
                {
                    return;
                }
                // Confirm we are converting the right data type
                if (!ranges.DataUnit.Equals(m_PSetUnits.ChromXValueUnitType))
                {
                    throw new ArgumentException(Resources.Data_Access_Units_And_Range_Units_Do_Not_Match);
                }
            }
            double dDelaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                dDelaySave = m_UnitConverterDelayed.CurrentDelayTime;
                // The given delay is applied only for the duration of the conversion and the
                // previous value is restored afterwards, even if ConvertUnits throws.
                m_UnitConverterDelayed.CurrentDelayTime = delay;
            }

            try
            {
                // This method will set the units and precision too.
                ranges.ConvertUnits(m_DefaultChromPSetUnits, m_AcqMetaDataRef);
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = dDelaySave;
                }
            }
        }

        public void ConvertToDefChromUnits(double delay, ref IRange range)
        {

            if (range == null)
            {
                return;
            }
            if (m_AcqMetaDataRef == null)
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);

            if (!range.IsEmpty())
            {
                // Already converted?
                if (range.DataUnit.Equals(CGC.DEFAULT_CHROM_X_DATAUNIT))
                {
                    return;
                }
                // Confirm we are converting the right data type
                if (!range.DataUnit.Equals(m_PSetUnits.ChromXValueUnitType))
                {
                    throw new ArgumentException(Resources.Data_Access_Units_And_Range_Units_Do_Not_Match);
                }
            }

            double dDelaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                dDelaySave = m_UnitConverterDelayed.CurrentDelayTime;
                m_UnitConverterDelayed.CurrentDelayTime = delay;
            }

            try
            {
                // This overload converts through the metadata directly from the application's
                // chromatogram x unit to minutes, then stamps the unit and value type below so
                // they match the converted values.
                m_AcqMetaDataRef.Convert(m_PSetUnits.ChromXValueUnitType, CGC.DEFAULT_CHROM_X_DATAUNIT,
                    range);
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = dDelaySave;
                }
            }

            // Make sure units and precision arer as expected.
            range.DataUnit = CGC.DEFAULT_CHROM_X_DATAUNIT;
            range.DataValueType = CGC.DEFAULT_CHROM_X_DATAVALUETYPE;
        }

        public double ConvertToDefChromUnits(double delay, double inputValue)
        {

            double outputVal = 0.0;
            if (m_AcqMetaDataRef == null)
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);


            // Already converted?
            if (m_PSetUnits.ChromXValueUnitType.Equals(CGC.DEFAULT_CHROM_X_DATAUNIT))
            {
                return inputValue;
            }

            double dDelaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                dDelaySave = m_UnitConverterDelayed.CurrentDelayTime;
                m_UnitConverterDelayed.CurrentDelayTime = delay;
            }

            try
            {
                outputVal = m_AcqMetaDataRef.Convert(m_PSetUnits.ChromXValueUnitType, CGC.DEFAULT_CHROM_X_DATAUNIT,
                    inputValue);
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = dDelaySave;
                }
            }

            return outputVal;

        }

        public void ConvertToDefChromUnits(double delay, ref IChromPeak peak)
        {
            if (peak == null)
            {
                return;
            }
            if (m_AcqMetaDataRef == null)
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);

            double dDelaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                dDelaySave = m_UnitConverterDelayed.CurrentDelayTime;
                m_UnitConverterDelayed.CurrentDelayTime = delay;
            }

            try
            {
                // The peak is converted as a value container using the default chromatogram unit
                // set, so its times end up in minutes.
                IConvertibleValueContainer container = peak as IConvertibleValueContainer;

                container.ConvertUnits(m_DefaultChromPSetUnits, m_AcqMetaDataRef);
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = dDelaySave;
                }
            }
        }

        public RangeCollection ConvertToDefChromUnitsZeroDelay(bool isMsDevice, string nonMsDeviceName, RangeCollection ranges)
        {
            if (ranges == null)
            {
                return null;
            }

            bool delayUsed;
            // A delay whose used flag is false counts as zero, so only a delay that is in use
            // shifts the values.
            double delay = GetDelay(isMsDevice, nonMsDeviceName, out delayUsed);
            if (!delayUsed)
            {
                delay = 0.0;
            }

            // Already converted to zero delay in default  units?
            if (ranges.DataUnit == CGC.DEFAULT_CHROM_X_DATAUNIT && delay == 0.0)
            {
                return ranges;
            }

            // The work is done on a clone so the caller's collection is untouched. For ranges
            // already in minutes with a delay of 0.5 in use, ConvertToDefChromUnits returns early
            // on the clone, and only the adjustment from 0.5 to 0.0 minutes is applied.
            RangeCollection zeroDelayCollection = ranges.Clone();

            ConvertToDefChromUnits(delay, ref zeroDelayCollection);
            // Now that range is already in default chrom units, we can adjust with no conversion.
            if (delay != 0.0)
                DelayCalculator.Adjust(delay, 0.0, DataUnit.Minute, zeroDelayCollection);

            return zeroDelayCollection;
        }

        public IRange ConvertToDefChromUnitsZeroDelay(bool isMsDevice, string nonMsDeviceName, IRange range)
        {
            if (range == null)
            {
                return null;
            }

            bool delayUsed;
            double delay = GetDelay(isMsDevice, nonMsDeviceName, out delayUsed);
            if (!delayUsed)
            {
                delay = 0.0;
            }

            // Already converted to zero delay in default  units?
            if (range.DataUnit == CGC.DEFAULT_CHROM_X_DATAUNIT && delay == 0.0)
            {
                return range;
            }

            // Same flow as the collection overload. A range already in minutes with a zero or
            // unused delay is returned as the same object; otherwise a clone is converted and then
            // adjusted from the delay to 0.0 minutes.
            IRange zeroDelayRange = range.Clone();

            ConvertToDefChromUnits(delay, ref zeroDelayRange);
            // Now that range is already in default chrom units, we can adjust with no conversion.
            if (delay != 0.0)
                DelayCalculator.Adjust(delay, 0.0, DataUnit.Minute, zeroDelayRange);

            return zeroDelayRange;
        }

        public IChromPeak ConvertToDefChromUnitsZeroDelay(bool isMsDevice, string nonMsDeviceName, IChromPeak peak)
        {
            if (peak == null)
            {
                return null;
            }

            bool delayUsed;
            double delay = GetDelay(isMsDevice, nonMsDeviceName, out delayUsed);
            if (!delayUsed)
            {
                delay = 0.0;
            }

            // The peak's current unit is read from its Time value settings, since a peak has no
            // single data unit.
            DataUnit dataUnit = peak.UnitsAndPrecision(DataValueType.Time).DataUnit;

            // Already converted to zero delay in default chrom units?
            if (dataUnit == CGC.DEFAULT_CHROM_X_DATAUNIT && delay == 0.0)
            {
                return peak;
            }

            IChromPeak zeroDelayPeak = peak.Clone() as IChromPeak;

            ConvertToDefChromUnits(delay, ref zeroDelayPeak);
            // Peaks are shifted through their own AdjustPeakDelay rather than DelayCalculator.
            if (delay != 0.0)
                zeroDelayPeak.AdjustPeakDelay(delay, 0.0);

            return zeroDelayPeak;
        }

        public double[] ConvertToDefChromUnitsZeroDelay(bool isMsDevice, string nonMsDeviceName, DataUnit currentUnits, double[] dArray)
        {
            if (dArray == null)
            {
                return null;
            }

            // Null and empty arrays are returned as given, before any delay lookup.
            if (dArray.Length == 0)
            {
                return dArray;
            }

            bool delayUsed;
            Double delay = GetDelay(isMsDevice, nonMsDeviceName, out delayUsed);
            if (!delayUsed)
            {
                delay = 0.0;
            }

            // Already converted to zero delay in default chrom units?
            if (currentUnits == CGC.DEFAULT_CHROM_X_DATAUNIT && delay == 0.0)
            {
                return dArray;
            }

            // clone so do not need to clone in DelayCalculator.Adjust
            double[] zeroDelayArray = (double[])dArray.Clone();

            double dDelaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                dDelaySave = m_UnitConverterDelayed.CurrentDelayTime;
                m_UnitConverterDelayed.CurrentDelayTime = delay;
            }

            try
            {
                // The clone is converted in place from currentUnits to minutes. Unlike the other
                // overloads, this one has no unit-match check, so currentUnits must describe the
                // array's actual unit.
                m_AcqMetaDataRef.Interpolate(currentUnits, CGC.DEFAULT_CHROM_X_DATAUNIT, zeroDelayArray);
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = dDelaySave;
                }
            }

            if (delay != 0.0)
                DelayCalculator.Adjust(delay, 0.0, DataUnit.Minute, zeroDelayArray);

            return zeroDelayArray;
        }

        #endregion functions

        #region Properties
        /// <summary> Acquisition meta data used for the unit conversions.</summary>
        public IAcqMetaData AcquisitionMetaData
        {
            get
            {

                return m_AcqMetaDataRef;
            }

            set
            {
                // Keeps the delayed-converter view in step with the metadata; assigning null
                // clears both.
                m_AcqMetaDataRef = value;
                m_UnitConverterDelayed = m_AcqMetaDataRef as IUnitsConverterDelayed;
            }
        }

        /// <summary> Determines if device Tables have already been read.</summary>
        public bool DelayInitialized
        {
            // While this is false, GetDelay returns 0.0 without consulting the MS delay or the
            // device table.
            get { return m_IsDelayInitialized; }
            set { m_IsDelayInitialized = value; }
        }

        #endregion
        #region Helpers

        /// <summary>
        /// Sets the same pair of references as the AcquisitionMetaData setter and also stores the
        /// device table; it does not mark the delay as initialized.
        /// </summary>
        internal void SetAcquisitionMetaDataDeviceTable(IAcqMetaData acqMetaData, DataTable devicesTable)
        {
            m_AcqMetaDataRef = acqMetaData;
            m_UnitConverterDelayed = m_AcqMetaDataRef as IUnitsConverterDelayed;
            m_DeviceTableRef = devicesTable;
        }

        internal void SetMSDeviceDelayInfo(double delay, bool bused)
        {
            // delay should be a number, even for negative infinity which is never valid for delay time anyway.
            m_MSDeviceDelay = delay;
            m_UseMSDeviceDelay = bused;
        }

        /// <summary>
        /// The delay is returned through the out parameter whether or not it is in use; the return
        /// value is the used flag.
        /// </summary>
        internal bool GetMSDeviceDelayInfo(out double dDelay)
        {
            dDelay = m_MSDeviceDelay;
            return m_UseMSDeviceDelay;
        }

        //Find the delay used for setting the CurrentDelay of the unit converter:
        internal double GetDelay(bool bMSDevice, string deviceDisplayName, out bool delayUsed)
        {
            Double delay = 0.0; //delay in minutes
            bool bUsed = false;
            delayUsed = false;

            // Before initialization, delayUsed stays false and the result is 0.0.
            if (!m_IsDelayInitialized)
                return 0.0;

            // MS devices use the stored MS delay only when it is flagged as used. With 0.25 stored
            // and the flag set, the method returns 0.25 and delayUsed is true. Other devices are
            // looked up by display name, and an unused delay there is returned as 0.0.
            if (bMSDevice) //It's ms device
            {
                if (m_UseMSDeviceDelay == true)
                {
                    delay = m_MSDeviceDelay;
                    delayUsed = m_UseMSDeviceDelay;
                }
            }
            else //other devices, need search loop:
            {
                GetDelayInformation(deviceDisplayName, out delay, out bUsed);
                delayUsed = bUsed;
                if (delayUsed == false)
                    delay = 0.0;
            }

            return delay;
        }

        private void GetDelayInformation(string deviceDisplayName, out double delay, out bool bUsed)
        {
            delay = 0.0;
            bUsed = false;

            // Both the table and a non-empty display name are required here, so a lookup for a
            // device other than MS after initialization without a device table throws.
            if (null == m_DeviceTableRef)
                throw new ArgumentNullException(Resources.Device_Table_Ref);

            if (String.IsNullOrEmpty(deviceDisplayName))
                throw new ArgumentNullException(Resources.Device_Display_Name);

            StringBuilder sbFilterCondition = new StringBuilder();
            sbFilterCondition.Append("DisplayName");
            sbFilterCondition.Append(" = '");
            // Single quotes in the name are doubled so the name stays one string literal in the
            // DataTable filter; a name Pump's produces the filter DisplayName = 'Pump''s'.
            sbFilterCondition.Append(deviceDisplayName.Replace("'", "''"));
            sbFilterCondition.Append("'");

            DataRow[] resultRows = m_DeviceTableRef.Select(sbFilterCondition.ToString());

            // A device with no matching row is treated as having no delay.
            if (resultRows.Length == 0)
            {
                delay = 0.0;
                bUsed = false;
                return;
            }

            // Only the first matching row is used when several rows share a display name.
            DataRow row = resultRows[0];

            //Get the delay from row
            delay = Convert.ToDouble(row["UserDelay"], CultureInfo.InvariantCulture);

            //Get the userdelayused flag from row:
            bUsed = Convert.ToBoolean(row["UserDelayUsed"], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts one value from application units to minutes and then, when a delay is in use,
        /// adjusts it from that delay to 0.0 minutes. The converter's original CurrentDelayTime is
        /// saved here and restored in the outer finally. For example, with the app unit already
        /// minutes, an MS delay of 0.25 in use and input 5.0, ConvertToDefChromUnits returns 5.0
        /// and DelayCalculator.Adjust then receives 0.25, 0.0 and 5.0.
        /// </summary>
        public double ConvertToInternalChromChromUnitsAndDelay(bool bMSDevice, string deviceDisplayName, double inputValue)
        {
            double dDelaySave = 0;
            if (m_UnitConverterDelayed != null)
            {
                dDelaySave = m_UnitConverterDelayed.CurrentDelayTime;
            }

            try
            {
                bool bDelayUsed = false;
                Double delay = GetDelay(bMSDevice, deviceDisplayName, out bDelayUsed);
                if (m_UnitConverterDelayed != null)
                    m_UnitConverterDelayed.CurrentDelayTime = delay;
                // ConvertToDefChromUnits sets the same delay again and restores the value set just
                // above, so the outer finally is what brings back the caller's original delay.
                double outputDbl = ConvertToDefChromUnits(delay, inputValue);
                if (bDelayUsed == true)
                    outputDbl = DelayCalculator.Adjust(delay, 0.0, DataUnit.Minute, outputDbl);


                return outputDbl;
            }
            finally
            {
                if (m_UnitConverterDelayed != null)
                {
                    m_UnitConverterDelayed.CurrentDelayTime = dDelaySave;
                }
            }
        }
        #endregion Helpers
    }

}
