/*
 * Copies raw x/y arrays into an FX array store, choosing the store overload by data kind, and
 * fills MS detail objects from a scan record. It also builds algorithm info from parameter sets.
 * The two FillRawDataInfo overloads clone the incoming arrays before handing them to the store, so
 * the caller keeps its own arrays. The three public MS-detail entry points all funnel into
 * DoSetMSDetails and differ only in the nominal mass resolution and apex-calibration values they
 * pass.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>defines DataObjectsUtility class</summary>
    internal static class DataObjectsUtility
    {
        /// <summary>
        /// This function is used to fill in the FxData with raw data info.
        /// </summary>
        public static void FillRawDataInfo(bool isICPDataFile, ref IFXArrayStore fxArrayStore,
                                 double[] xArrayInput, float[] yArrayInput, float[] accumTimeArray, float[] stdDevArray, IonDetectorMode[] detectorModeArray)
        {
            // The data count comes from the x array alone; a null or empty x array leaves
            // dataCount at 0, and the method then returns without touching the store, even when
            // the store is null.
            int dataCount = 0;
            double[] xArray;
            float[] yArray;

            if (xArrayInput != null)
                dataCount = xArrayInput.Length;
            if (dataCount > 0)
            {
                // clone incoming arrays
                xArray = (double[])xArrayInput.Clone();
                yArray = (float[])yArrayInput.Clone();

                // The measured range is taken from the first and last x values, so the x array is
                // expected to be in ascending order; for x = {100.0, 250.0, 480.5} the range is
                // 100.0 to 480.5.
                IMinMaxRange measuredRange = new MinMaxRange(xArray[0], xArray[dataCount - 1]);

                if (fxArrayStore != null)
                {
                    if (!isICPDataFile)
                        fxArrayStore.SetData(xArray, yArray, dataCount, measuredRange);
                    else
                    {
                        // ICP files need the store's ICP overload, which also takes accumulation
                        // times, standard deviations and detector modes alongside the cloned x/y
                        // data.
                        IIcpFxArrayStore icpFxArrayStore = fxArrayStore as IIcpFxArrayStore;
                        icpFxArrayStore.SetData(xArray, yArray, accumTimeArray, stdDevArray, detectorModeArray, dataCount, measuredRange);
                    }

                }
                else
                    throw new ArgumentNullException(Resources.FxData_Cannot_Be_Null);
            }
        }

        /// <summary>
        /// This function is used to fill in the FxData with raw data info.
        /// </summary>
        public static void FillRawDataInfo(bool isUVSpectrum, XSamplingType xSamplingType,
                                         ref IFXArrayStore fxArrayStore,
                                         double[] xArrayInput, float[] yArrayInput, IMinMaxRange measuredRange,
                                         int totalDataPoints)
        {
            // Nothing happens when totalDataPoints is 0 or less; the clone below is reached only
            // for a positive count.
            if (totalDataPoints > 0)
            {
                double[] xArray = (double[])xArrayInput.Clone();
                float[] yArray = (float[])yArrayInput.Clone();

                if (fxArrayStore != null)
                {
                    if (!isUVSpectrum)
                    {
                        // For non-UV data the passed range object is widened in place so it covers
                        // the first and last x values; for a range of 100 to 500 and x values 95
                        // to 510, Min becomes 95 - Epsilon and Max becomes 510 + Epsilon.
                        if (xArray[0] < measuredRange.Min)
                        {
                            measuredRange.Min = xArray[0] - Double.Epsilon;
                        }
                        if (xArray[xArray.Length - 1] > measuredRange.Max)
                        {
                            measuredRange.Max = xArray[xArray.Length - 1] + Double.Epsilon;
                        }
                        fxArrayStore.SetData(xArray, yArray, totalDataPoints, measuredRange);
                    }
                    else if (XSamplingType.Uniform == xSamplingType)
                        fxArrayStore.SetData(xArray[0], xArray[1], yArray, measuredRange);
                    else
                    {
                        // Non-uniform UV data is widened and stored in the same way as the non-UV
                        // branch above.
                        if (xArray[0] < measuredRange.Min)
                        {
                            measuredRange.Min = xArray[0] - Double.Epsilon;
                        }
                        if (xArray[xArray.Length - 1] > measuredRange.Max)
                        {
                            measuredRange.Max = xArray[xArray.Length - 1] + Double.Epsilon;
                        }
                        fxArrayStore.SetData(xArray, yArray, totalDataPoints, measuredRange);
                    }
                }
                else
                    throw new ArgumentNullException(Resources.FxData_Cannot_Be_Null);
            }
        }

        /// <summary>
        /// Spectrum callers supply the nominal mass resolution and apex-calibration flag
        /// themselves.
        /// </summary>
        public static void SetSpecMSDetails(UnitConverterMgr unitConverterMgrRef, MSOverallScanRecordInfo overallScanRecInfo,
            MSStorageMode msStorageMode, int nominalMassResolution, bool calibratedOnApex,
            ref IMSDetails msDetails)
        {
            DoSetMSDetails(unitConverterMgrRef, overallScanRecInfo, msStorageMode, (int)nominalMassResolution, calibratedOnApex, ref msDetails);
        }

        public static void SetChromMSDetails(UnitConverterMgr unitConverterMgrRef, MSOverallScanRecordInfo overallScanRecInfo,
            MSStorageMode msStorageMode, ref IMSDetails msDetails)
        {
            // Chromatograms carry no nominal mass resolution, so -1 is stored along with false for
            // apex calibration.
            int nominalMassResolution = -1;
            bool calibratedOnApex = false;
            DoSetMSDetails(unitConverterMgrRef, overallScanRecInfo, msStorageMode, (int)nominalMassResolution, calibratedOnApex, ref msDetails);
        }

        // For backwards compatibility
        [Obsolete("Use SetChromMSDetails or SetSpecMSDetails instead")]
        public static void SetMSDetails(UnitConverterMgr unitConverterMgrRef, MSOverallScanRecordInfo overallScanRecInfo, 
            MSStorageMode msStorageMode, int nominalMassResolution, bool calibratedOnApex,
            ref IMSDetails msDetails)
        {
            // The nominalMassResolution and calibratedOnApex arguments are passed through to
            // msDetails as given.
            DoSetMSDetails(unitConverterMgrRef, overallScanRecInfo, msStorageMode, nominalMassResolution, calibratedOnApex, ref msDetails);
        }

        /// <summary>
        /// This function is used to fill in the FxData with MS details.
        /// </summary>
        private static void DoSetMSDetails(UnitConverterMgr UnitConverterMgrRef, MSOverallScanRecordInfo overallScanRecInfo,
            MSStorageMode msStorageMode, int nominalMassResolution, bool calibratedOnApex,
            ref IMSDetails msDetails)
        {
            // msDetails must already exist; it is filled in place, not created.
            if (msDetails == null)
                throw new ArgumentNullException(Resources.MSDetails_Should_Not_Be_Null);

            msDetails.ScanID = overallScanRecInfo.ScanID;
            msDetails.ParentScanID = overallScanRecInfo.ParentScanID;
            msDetails.CollisionEnergy = overallScanRecInfo.CollisionEnergy;
            msDetails.FragmentorVoltage = overallScanRecInfo.FragmentorVoltage;
            msDetails.CompensationField = overallScanRecInfo.CompensationField;
            msDetails.DispersionField = overallScanRecInfo.DispersionField;
            msDetails.AbundanceLimit = overallScanRecInfo.AbundanceLimit;
            msDetails.IonizationMode = overallScanRecInfo.IonizationMode;
            msDetails.IonPolarity = overallScanRecInfo.IonPolarity;
            msDetails.MSScanType = overallScanRecInfo.MSScanType;
            // The m/z-of-interest ranges are cloned from the scan record. Their units and
            // precision are then set to m/z and exact mass through the unit converter manager. The
            // local variable is needed because a property cannot be passed by ref.
            msDetails.MZOfInterest = BaseConverter.ConvertBaseRangeCollectionWithClone(overallScanRecInfo.MzOfInterestRanges);
            RangeCollection rcTemp = msDetails.MZOfInterest;
            UnitConverterMgrRef.SetUnitsPrecisionAndType(ref rcTemp, DataUnit.MZ, DataValueType.ExactMass);
            msDetails.MSStage = (int)overallScanRecInfo.MSLevel;
            msDetails.MSStorageMode = msStorageMode;
            msDetails.ChargeState = overallScanRecInfo.ChargeState;
            msDetails.FragmentationMode = overallScanRecInfo.FragmentationMode;
            msDetails.CollisionEnergyIsDynamic = overallScanRecInfo.IsCollisionEnergyDynamic;
            msDetails.FragmentorIsDynamic = overallScanRecInfo.IsFragmentorDynamic;
            msDetails.IsCollisionEnergyFromAcqMethod = overallScanRecInfo.IsCEAssignedFromAcqMethod;
            msDetails.IsFragmentorVoltageFromAcqMethod = overallScanRecInfo.IsFVAssignedFromAcqMethod;
            bool filteredOnIonPolarity;
            bool filteredOnIonizationMode;
            bool filteredOnFragmentor;
            bool filteredOnCollisionEnergy;
            bool filteredOnDispersionField;
            bool filteredOnCompensationField;
            bool filteredOnQuadDetectorGain;
            bool filteredOnQuadEMV;
            // The scan record reports its filtered-on flags through out parameters. Of these, the
            // flags for ion polarity, ionization mode, fragmentor, collision energy, quad detector
            // gain and quad EMV are copied onto msDetails below.
            overallScanRecInfo.GetFilteredOnDetails(out filteredOnIonPolarity, out filteredOnIonizationMode, out filteredOnFragmentor,
                out filteredOnCollisionEnergy, out filteredOnDispersionField, out filteredOnCompensationField,
                out filteredOnQuadDetectorGain, out filteredOnQuadEMV);
            msDetails.FilteredOnIonPolarity = filteredOnIonPolarity;
            msDetails.FilteredOnIonizationMode = filteredOnIonizationMode;
            msDetails.FilteredOnFragmentor = filteredOnFragmentor;
            msDetails.FilteredOnCollisionEnergy = filteredOnCollisionEnergy;
            msDetails.FilteredOnQuadDetectorGain = filteredOnQuadDetectorGain;
            msDetails.FilteredOnQuadEMV = filteredOnQuadEMV;
            msDetails.IsPrimary = overallScanRecInfo.IsPrimaryMrm;
            msDetails.NominalMassResolution = nominalMassResolution;
            msDetails.CalibratedOnApex = calibratedOnApex;
        }

        public static IAlgorithmInfo CreateAlgorithmInfo(string name, string variationName, params
            object[] parameterList)
        {
            System.Collections.Generic.List<IParameterSet> list
                = new System.Collections.Generic.List<IParameterSet>();
            object oTemp = null;
            IAlgorithmInfo algoInfo;
            // Null entries in the parameter list are skipped. An entry that is not an
            // IParameterSet becomes a null element through the as-cast.
            for (int i = 0; i < parameterList.Length; i++)
            {
                oTemp = parameterList[i];
                if (oTemp != null)
                    list.Add(oTemp as IParameterSet);
            }

            // The version and author strings are literals with the same text as the constants in
            // CGC.
            algoInfo = new AlgorithmInfo(name, variationName,
                "1.0",
                "Agilent Technologies, Inc.",
                list);
            return algoInfo;
        }
    }
}
