/*
 * Converts a quantitation results file into a QuantitationDataSet and saves it as XML. The
 * Translate button handler reads both paths, loads the file through QUANT_RSLTFILE_MEMMAP and
 * records the input folder. It then calls WriteQuantResultsToDataSet, which adds one placeholder
 * Batch row and, for each compound, its TargetCompound, TargetQualifier and Calibration rows. For
 * each compound it also adds Peak and PeakQualifier rows through AssociateQuantResults and
 * AddPeaksAndPeakQualifiers. Peak IDs come from the field m_i16PeakId, which is shared by all
 * compounds during one translation. SaveAs copies five of the tables into a fresh dataset, nests
 * relations and writes the XML. The force-Agile menu check is read anew for every compound.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.IO;

namespace GCMSTranslator
{
    public partial class FormExportQuantResults : Form
    {
        /// <summary>
        /// Used both as the marker for "no ISTD compound seen yet" and as the BatchID and SampleID
        /// written to every row, so it must stay a value no real compound index can take.
        /// </summary>
        private const int THIS_IS_AN_EXTERNAL_STANDARD_COMPOUND = -1;

        /// <summary>
        /// Running peak ID for the whole dataset, not per compound. It is reset to 0 at the start
        /// of WriteQuantResultsToDataSet and advanced once per peak row, so a first compound with 3
        /// hits uses IDs 0 to 2 and the next compound starts at 3.
        /// </summary>
        private Int16 m_i16PeakId;

        /// <summary>
        /// Folder of the input file, used to resolve integration parameter file names.
        /// buttonTranslate_Click must set it before WriteQuantResultsToDataSet runs.
        /// </summary>
        private string strInputFileFolderName;

        #region Initialize

        public FormExportQuantResults()
        {
            // Builds the controls; the force-Agile menu item starts out checked, so translations
            // use the Agile integrator unless the user unchecks it.
            InitializeComponent();
        }

        #endregion

        #region Write Quant Results to Dataset

        /// <summary>
        /// Fills qds from the loaded results: environment settings become extended properties, a
        /// single placeholder Batch row is added, and then each entry of mainResults becomes a
        /// compound whose index is its CompoundID. AssociateQuantResults later relies on that
        /// CompoundID to find the compound's result record again.
        /// </summary>
        private void WriteQuantResultsToDataSet(QUANT_RSLTFILE_MEMMAP quantResultsMemMap, QuantitationDataSet qds)
        {
            Int16 i16CompoundIdIndex;
            Int16 i16String10CounterIndex;
            // Holds the index of the most recent ISTD compound. For compounds 0 ISTD, 1 Target, 2
            // ISTD, 3 Target, compound 1 links to 0 and compound 3 to 2; a Target that comes
            // before any ISTD gets no ISTDCompoundID.
            Int16 allIStandards = THIS_IS_AN_EXTERNAL_STANDARD_COMPOUND;
            Int16 m_iBatchId = THIS_IS_AN_EXTERNAL_STANDARD_COMPOUND;
            Int16 m_iSampleId = THIS_IS_AN_EXTERNAL_STANDARD_COMPOUND;
            QuantitationDataSet.TargetCompoundRow compound;
            string strCompoundStatus; 

            m_i16PeakId = 0;

            // Initialize extended properties---------------

            QUANT_ENVIRONMENT quantEnv = quantResultsMemMap.header.env;

            // Extended properties are stored as strings, so numeric window values are written in
            // their ToString form.
            qds.ExtendedProperties["CorrelationWindow"] = quantEnv.corrWin.ToString();
            qds.ExtendedProperties["ReferenceWindow"] = quantEnv.refWin.ToString();
            qds.ExtendedProperties["ReferenceWindowPercentOrMinutes"] = quantEnv.refWinType.ToString();
            qds.ExtendedProperties["NonReferenceWindow"] = quantEnv.nonRefWin.ToString();
            qds.ExtendedProperties["NonReferenceWindowPercentOrMinutes"] = quantEnv.nonRefWinType.ToString();


            // Only one Batch row is created per translation, and every compound, qualifier,
            // calibration and peak row refers to it through the same -1 IDs.
            QuantitationDataSet.BatchRow batchRow = qds.Batch.NewBatchRow();
            const string PLACEHOLDER_STRING = "**PLACEHOLDER**";

            // Dataset properties for Batch Input Section
            batchRow.BatchID = m_iBatchId;
            batchRow.SampleID = m_iSampleId;
            batchRow.SampleName = PLACEHOLDER_STRING;
            batchRow.Comment = PLACEHOLDER_STRING;
            batchRow.SampleType = PLACEHOLDER_STRING;
            batchRow.LevelName = PLACEHOLDER_STRING;
            batchRow.Completed = true;
            batchRow.Locked = false;
            batchRow.GraphicSampleChromatogram = PLACEHOLDER_STRING;
            qds.Batch.AddBatchRow(batchRow);

            for (i16CompoundIdIndex = 0; quantResultsMemMap.mainResults.Count > i16CompoundIdIndex; i16CompoundIdIndex++)
            {
                QUANT_CPNDENTRY qce = quantResultsMemMap.mainResults[i16CompoundIdIndex].dbEntry;

                // Compound----------------------------------------

                compound = qds.TargetCompound.NewTargetCompoundRow();
                
                // Computed per compound from the target signal and GC signal number. It is passed
                // as the fallback file name when the compound's and its qualifiers' integration
                // parameters are exported.
                string defaultIntegrationParamFileName = Utilities.GetDefaultIntegrationParameterFileName(strInputFileFolderName, quantEnv.UseRTEINT, qce.target_signal.mz, qce.GCSignalNumber);

                compound.BatchID = m_iBatchId;
                compound.SampleID = m_iSampleId;
                // The loop index doubles as the CompoundID, which keeps CompoundID equal to the
                // position in mainResults.
                compound.CompoundID = i16CompoundIdIndex;
 
                // Add compound to dataset
                qds.TargetCompound.AddTargetCompoundRow(compound);
                
                // Placeholder value; AddPeaksAndPeakQualifiers overwrites it when a primary hit is
                // found. A compound with no hits keeps 0.
                compound.PrimaryHitPeakID = 0;

                // Known dataset values
                compound.CompoundName = qce.CompoundName;
                // A compound is an ISTD exactly when istd_peak_ is not -1; every other compound is
                // a Target.
                strCompoundStatus = qce.istd_peak_ != -1 ? "ISTD" : "Target";

                if ("ISTD" == strCompoundStatus)
                {
                    allIStandards = i16CompoundIdIndex;
                }

                compound.CompoundType = strCompoundStatus;

                if (("Target" == strCompoundStatus) && allIStandards != THIS_IS_AN_EXTERNAL_STANDARD_COMPOUND)
                {
                    compound.ISTDCompoundID = allIStandards;
                }

                // A negative target m/z marks a SIM scan, and the sign is dropped before
                // conversion.
                bool bIsSimScan = 0 > qce.target_signal.mz;

                // The m/z is held in twentieths, e.g. a stored -1310 gives a SIM compound with MZ
                // 65.5.
                Int16 mzAbs = Math.Abs(qce.target_signal.mz);
                const double MZ_CONVERSION_FACTOR = 20d;
                compound.MZ = mzAbs / MZ_CONVERSION_FACTOR;
                compound.ISTDConcentration = qce.SampleIstdConc;
                compound.ISTDFlag = (strCompoundStatus == "ISTD");
                compound.ConcentrationUnits = qce.ConcentrationUnitsName;
                const double MS_CONVERSION_FACTOR = 60000d;
                // Divides the stored retention time by 60000, e.g. 450000 becomes 7.5.
                compound.RetentionTime = qce.target_signal.actual_rt / MS_CONVERSION_FACTOR;

                // Fill in calibration--------------------------

                switch (qce.curvefit_type & 7)
                {
                    // The low three bits of curvefit_type select the fit: 0 and 2 give linear, 1
                    // gives average of response factors, and every other value, 3 included, gives
                    // quadratic.
                    case 0:
                    case 2:
                        strCompoundStatus = "fitLinear";
                        break;
                    case 1:
                        strCompoundStatus = "fitAverageOfResponseFactors";
                        break;
                    case 4:
                    default:
                        strCompoundStatus = "fitQuadratic";
                        break;
                }

                compound.CurveFit = strCompoundStatus;

                switch (qce.curvefit_type & 7)
                {
                    // The same three bits select the origin handling. Values 0, 1 and 3 ignore the
                    // origin; all others force it. A stored 2 therefore means a linear fit through
                    // the origin, and 3 means a quadratic fit ignoring it.
                    case 0:
                    case 1:
                    case 3:
                        strCompoundStatus = "originIgnore";
                        break;
                    case 4:
                    default:
                        strCompoundStatus = "originForce";
                        break;
                }

                compound.CurveFitOrigin = strCompoundStatus;

                switch ((qce.curvefit_type >> 3) & 3)
                {
                    // Bits 3 and 4 choose weighting. For curvefit_type 10 (binary 01010) the low
                    // bits give 2, a forced-origin linear fit, and (10 >> 3) & 3 gives 1, which
                    // selects 1/x weighting; a value of 3 in these bits falls to 1/x².
                    case 0:
                        strCompoundStatus = "weightEqual";
                        break;
                    case 1:
                        strCompoundStatus = "weightOneOverX";
                        break;
                    case 2:
                    default:
                        strCompoundStatus = "weightOneOverXSquared";
                        break;
                }

                compound.CurveFitWeight = strCompoundStatus;

                compound.QuantitateByHeight = qce.QuantitatedByHeight;

                compound.RightRetentionTimeDelta = qce.rt_d_right;
                compound.LeftRetentionTimeDelta = qce.rt_d_left;

                compound.MaximumNumberOfHits = (int)qce.MaxHitsToReport;
                // The integrator follows the results file (RTE or Genie) unless the force-Agile
                // menu item is checked, which overrides it for every compound.
                compound.Integrator = quantEnv.UseRTEINT ? "RTE" : "Genie";
                if (forceAgileIntegratorToolStripMenuItem.Checked)
                {
                    compound.Integrator = "Agile";
                }
                compound.ScanType = bIsSimScan ? "Ms1SIM" : "Ms1Scan";
                compound.TimeSegment = 1;

                compound.TimeReferenceFlag = qce.IsTimeReference;
                compound.IonPolarity = "Positive";

                // An uncertainty type of 0 means relative; any other value means absolute.
                compound.UncertaintyRelativeOrAbsolute = qce.QualifierUncertaintyType == 0 ? "Relative" : "Absolute";

                // The following settings are not taken from the input; every compound gets the
                // same fixed values.
                compound.NoiseAlgorithmType = "ASTM";
                compound.MZExtractionWindowUnits = "Thomsons";
                compound.MZScanRangeHigh = 0.0;
                compound.MZScanRangeLow = 0.0;
                compound.PeakFilterThreshold = "PeakAreaPctThreshold";
                compound.PeakFilterThresholdValue = 0.0;

                switch (qce.PeakSelectCriterion)
                {
                    // Criteria 0 to 2 map directly; 3 and any unknown code become GreatestQValue.
                    case 0:
                        strCompoundStatus = "CloseRT";
                        break;
                    case 1:
                        strCompoundStatus = "CloseRTQual";
                        break;
                    case 2:
                        strCompoundStatus = "GreatestResponse";
                        break;
                    case 3:
                    default:
                        strCompoundStatus = "GreatestQValue"; 
                        break;
                }

                compound.PeakSelectionCriterion = strCompoundStatus;

                switch (qce.ExtractWindowType)
                {
                    // Only a window type of 1 means percent; 0 and any other code mean minutes.
                    case 1:
                        strCompoundStatus = "Percent";
                        break;
                    case 0:
                    default:
                        strCompoundStatus = "Minutes";
                        break;
                }

                compound.RetentionTimeDeltaUnits = strCompoundStatus;

                compound.Smoothing = "None";
                compound.SignalType = "MS";

                // Uses the compound's own parameter file, with the default name from above as the
                // fallback, and passes the Agile flag so the exported parameters match the
                // integrator chosen above.
                compound.IntegrationParameters = Utilities.ExportIntegrationParameters(strInputFileFolderName, quantEnv.UseRTEINT, qce.tgt_addl_info.paramFile, defaultIntegrationParamFileName, forceAgileIntegratorToolStripMenuItem.Checked);

                // Only add compound type when not null or empty.
                if (!string.IsNullOrEmpty(qce.aux.cpndType))
                {
                    // When cpndType is empty, CompoundGroup is left unset rather than being set to
                    // an empty string.
                    compound.CompoundGroup = qce.aux.cpndType;
                }

                // Register qualifiers-----------------------------

                for (i16String10CounterIndex = 0; 3 > i16String10CounterIndex; i16String10CounterIndex++)
                {
                    // There are three qualifier slots. QualifierID keeps the slot index, so a
                    // compound with qualifiers only in slots 0 and 2 gets IDs 0 and 2.
                    QUANT_QUALIFIER_ION qqi = qce.qualifier_ion[i16String10CounterIndex];

                    // Mass not equal to zero = qualifier exists
                    if (0 != qqi.MZ20ths)
                    {
                        QuantitationDataSet.TargetQualifierRow targetQualifierRow = qds.TargetQualifier.NewTargetQualifierRow();

                        QUANT_QUALIFIER_ADDITIONAL_INFO qaii = qce.qual_addl_info[i16String10CounterIndex];

                        targetQualifierRow.BatchID = m_iBatchId;
                        targetQualifierRow.SampleID = m_iSampleId;
                        targetQualifierRow.CompoundID = i16CompoundIdIndex;
                        targetQualifierRow.QualifierID = i16String10CounterIndex;

                        // Add qualifier to dataset
                        qds.TargetQualifier.AddTargetQualifierRow(targetQualifierRow);

                        // Qualifier m/z is stored in twentieths; relative response and uncertainty
                        // are stored in tenths, e.g. 853 becomes 85.3.
                        targetQualifierRow.MZ = (double)qqi.MZ20ths / 20.0;
                        targetQualifierRow.MZExtractionWindowUnits = "Thomsons";
                        targetQualifierRow.RelativeResponse = (double)qqi.Rel_Response / 10.0;  
                        targetQualifierRow.AreaSum = qaii.IsSummed;
                        targetQualifierRow.Uncertainty = (double)qaii.PercentUncertainty / 10.0;
                        targetQualifierRow.SelectedMZ = targetQualifierRow.MZ;

                        // A qualifier with its own parameter file exports that file; otherwise it
                        // gets the integrator's defaults and not the compound's file.
                        if (!string.IsNullOrEmpty(qaii.ParameterFileName))
                        {
                            targetQualifierRow.IntegrationParameters = Utilities.ExportIntegrationParameters(strInputFileFolderName, quantEnv.UseRTEINT, qaii.ParameterFileName, defaultIntegrationParamFileName, forceAgileIntegratorToolStripMenuItem.Checked);
                        }
                        else
                        {
                            targetQualifierRow.IntegrationParameters = Utilities.DefaultIntegrationParameters(quantEnv.UseRTEINT, forceAgileIntegratorToolStripMenuItem.Checked);
                        }
                    }

                } // for (i16String10CounterIndex = 0; 3 > i16String10CounterIndex; i16String10CounterIndex++)

                // Register the calibration values------------------
                
                for (i16String10CounterIndex = 0; 20 > i16String10CounterIndex; i16String10CounterIndex += 1)
                {
                    // There are twenty calibration level slots, and only those with a positive
                    // concentration are written. The level name and the calibration standard path
                    // are read from the environment arrays at the same slot index.
                    QUANT_CALIB_LEVEL_INFO qcli = qce.calib_level_info[i16String10CounterIndex];

                    if (0.0 < qcli.Concentration)
                    {
                        QuantitationDataSet.CalibrationRow cal = qds.Calibration.NewCalibrationRow();

                        cal.BatchID = m_iBatchId;
                        cal.SampleID = m_iSampleId;
                        cal.CompoundID = i16CompoundIdIndex;
                        cal.LevelID = i16String10CounterIndex;
                        cal.LevelName = quantEnv.level_id[i16String10CounterIndex];
                        cal.LevelResponse = qcli.Response;
                        cal.LevelConcentration = qcli.Concentration;
                        cal.LevelResponseFactor = 0.0;
                        cal.LevelAverageCounter = (double)qcli.AverageCounter;
                        cal.LevelEnable = true;
                        cal.CalibrationSTDPathName = quantEnv.calStdFileName[i16String10CounterIndex];
                        cal.CalibrationType = "Calibration";

                        qds.Calibration.AddCalibrationRow(cal);
                    }
                } // for (i16String10CounterIndex = 0; 20 > i16String10CounterIndex; i16String10CounterIndex += 1)

                // Set after the qualifier and calibration rows, just before the peaks are
                // attached.
                compound.CASNumber = qce.CASid;

                // Register the peaks and peakqualifiers-------------------------
                AssociateQuantResults(qds, qce, compound, quantResultsMemMap.mainResults, quantResultsMemMap.alternateHits);
            }
        }

        /// <summary>
        /// Finds the compound's result record by CompoundID, which equals its mainResults index.
        /// One total hit means only primaryHit is added. Two or more hits are read from a slice of
        /// alternateHits that starts at alternateHitIndex. A hit count of 0 or less adds no peak.
        /// </summary>
        private void AssociateQuantResults(QuantitationDataSet qds, QUANT_CPNDENTRY qce, QuantitationDataSet.TargetCompoundRow targetCompoundRow, List<QUANT_RSLT_FILE_REC> primaryHits, List<QUANT_SINGLE_HIT> alternateHits)
        {
            QUANT_RSLT_FILE_REC primaryHitRecord = primaryHits[targetCompoundRow.CompoundID];

            short alternateHitArrayPosition = (short)primaryHitRecord.rslt.alternateHitIndex;
            short numberOfAlternateHitsForCurrentCompound = (short)primaryHitRecord.rslt.nTotalHits;

            // check if there is just one hit (the primaryHit) available
            if (1 == numberOfAlternateHitsForCurrentCompound)
            {
                AddPeaksAndPeakQualifiers(qds, qce, targetCompoundRow, primaryHitRecord.rslt, primaryHitRecord.rslt.primaryHit, true);
            }
                // this is the case where there are alternative hits along with the primary
            else if (2 <= numberOfAlternateHitsForCurrentCompound)
            {
                // primaryHitNumber is a 1-based position in the slice. With alternateHitIndex 10,
                // nTotalHits 3 and primaryHitNumber 2, entries 10, 11 and 12 are added and entry
                // 11 is marked primary.
                int indexOfPrimaryHitInAlternateHitList = primaryHitRecord.rslt.primaryHitNumber;

                for (short i16CompoundIndex = alternateHitArrayPosition; i16CompoundIndex < (alternateHitArrayPosition + numberOfAlternateHitsForCurrentCompound); i16CompoundIndex++)
                {
                    // get the right hit by referencing into the alternate hit list
                    QUANT_SINGLE_HIT alternateHit = alternateHits[i16CompoundIndex];

                    bool bIsPrimaryHit = (indexOfPrimaryHitInAlternateHitList == (i16CompoundIndex - alternateHitArrayPosition + 1));

                    AddPeaksAndPeakQualifiers(qds, qce, targetCompoundRow, primaryHitRecord.rslt, alternateHit, bIsPrimaryHit);
                }
            }
        }

        /// <summary>
        /// Adds one Peak row with the current m_i16PeakId, marks it as the compound's primary hit
        /// when flagged, adds its qualifier rows, and then advances the counter. The peak row is
        /// added to its table before its qualifiers, which take it as their parent row.
        /// </summary>
        private void AddPeaksAndPeakQualifiers(QuantitationDataSet qds, QUANT_CPNDENTRY qce, QuantitationDataSet.TargetCompoundRow targetCompoundRow, QUANT_RESULTS mainResultRecord, QUANT_SINGLE_HIT thisHit, bool bIsPrimaryHit)
        {
            QuantitationDataSet.PeakRow peakRow = qds.Peak.NewPeakRow();
            peakRow.BatchID = -1;
            peakRow.SampleID = -1;
            peakRow.PeakID = m_i16PeakId;
            peakRow.CompoundID = targetCompoundRow.CompoundID;

            TransferPeakInformation(targetCompoundRow, peakRow, mainResultRecord, thisHit);

            if (true == bIsPrimaryHit)
            {
                targetCompoundRow.PrimaryHitPeakID = m_i16PeakId;
            }

            qds.Peak.AddPeakRow(peakRow);

            AddPeakQualifiers(qds, qce, targetCompoundRow, thisHit, peakRow, m_i16PeakId);

            // next time add to the next respective value
            m_i16PeakId++;
        }


        /// <summary>
        /// The loop count comes from the hit's qualifier arrays while the slot check reads
        /// qce.qualifier_ion, so qualifier_ion needs at least as many entries. Slots with a zero
        /// m/z are skipped, as in the TargetQualifier loop, so peak qualifiers and target
        /// qualifiers share slot IDs.
        /// </summary>
        private void AddPeakQualifiers(QuantitationDataSet qds, QUANT_CPNDENTRY qce, QuantitationDataSet.TargetCompoundRow targetCompoundRow, QUANT_SINGLE_HIT thisHit, QuantitationDataSet.PeakRow peakRow, Int16 m_i16PeakId)
        {
            for (Int16 i = 0; i < thisHit.qualifier_st_time.Length; i++)
            {
                // only add this qualifier if it actually exists
                QUANT_QUALIFIER_ION qqi = qce.qualifier_ion[i];

                if (0 != qqi.MZ20ths)
                {
                    QuantitationDataSet.PeakQualifierRow pqr = qds.PeakQualifier.NewPeakQualifierRow();

                    pqr.BatchID = -1;
                    pqr.SampleID = -1;
                    pqr.QualifierID = i;
                    // Links the qualifier to its peak through the relation, and PeakID is also set
                    // explicitly to the same value.
                    pqr.PeakRowParent = peakRow;
                    pqr.PeakID = peakRow.PeakID;
                    pqr.CompoundID = targetCompoundRow.CompoundID;
                    pqr.RetentionTime = thisHit.qualifier_rt[i];
                    pqr.BaselineStart = thisHit.qualifier_st_bl[i];
                    pqr.BaselineEnd = thisHit.qualifier_end_bl[i];
                    pqr.Area = thisHit.qualifier_resp[i];
                    pqr.IntegrationStartTime = thisHit.qualifier_st_time[i];
                    pqr.IntegrationEndTime = thisHit.qualifier_end_time[i];

                    qds.PeakQualifier.AddPeakQualifierRow(pqr);
                }
            }
        }

        /// <summary>
        /// Copies one hit into a Peak row. The response goes to Height or to Area depending on
        /// QuantitateByHeight, which must already be set on the compound row. ManuallyIntegrated
        /// comes from the compound-level record, so every hit of a compound gets the same value.
        /// rtDiffKey is stored both as a double and truncated to an int, and respRatio fills both
        /// ratio columns.
        /// </summary>
        private void TransferPeakInformation(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.PeakRow peak, QUANT_RESULTS mainResultRecord, QUANT_SINGLE_HIT thisHit)
        {
            QUANT_SINGLE_HIT primaryHit = thisHit;

            // quantitate by height if specified
            if (compound.QuantitateByHeight == true)
            {
                peak.Height = primaryHit.response;
            }
            else
            {
                peak.Area = primaryHit.response;
            }
            
            peak.AreaCorrectionResponse = primaryHit.areaCorrResp;
            peak.BaselineEnd = primaryHit.ending_baseline;
            peak.BaselineStart = primaryHit.starting_baseline;
            peak.CalculatedConcentration = primaryHit.determined_amt;
            peak.CompoundID = compound.CompoundID;
            peak.IntegrationEndTime = primaryHit.ending_time;
            peak.IntegrationStartTime = primaryHit.starting_time;
            peak.ISTDConcentrationRatio = primaryHit.amtRatio;
            peak.ISTDResponseRatio = primaryHit.respRatio; 
            peak.ManuallyIntegrated = (mainResultRecord.modified != 0);
            peak.QValueComputed = (int)primaryHit.qValueComputed;
            peak.QValueSort = (int)primaryHit.qValueKey;
            peak.ResponseRatio = primaryHit.respRatio;
            peak.RetentionTime = primaryHit.tgt_rt;
            peak.RetentionTimeDifference = primaryHit.rtDiffKey;
            peak.RetentionTimeDifferenceKey = (int)primaryHit.rtDiffKey; 
            peak.TargetResponse = primaryHit.response;
        }
        #endregion

        #region Write Dataset to XML

        /// <summary>
        /// Copies TargetCompound, TargetQualifier, Calibration, Peak and PeakQualifier into a new
        /// dataset and writes that dataset as XML. The Batch table is not among them, so its
        /// placeholder row is not written. The new dataset is disposed even when writing fails.
        /// </summary>
        private static void SaveAs(QuantitationDataSet oldDs, string pathName)
        {
            QuantitationDataSet satelliteDataset = new QuantitationDataSet();

            try
            {
                // Perform save
                oldDs.AcceptChanges();

                // With constraints off, merging tables one at a time and rows whose parent is
                // absent do not raise constraint errors.
                satelliteDataset.EnforceConstraints = false;

                satelliteDataset.TargetCompound.Merge(oldDs.TargetCompound);

                satelliteDataset.TargetQualifier.Merge(oldDs.TargetQualifier);

                satelliteDataset.Calibration.Merge(oldDs.Calibration);

                satelliteDataset.Peak.Merge(oldDs.Peak);

                satelliteDataset.PeakQualifier.Merge(oldDs.PeakQualifier);

                NestRelations(satelliteDataset);

                satelliteDataset.WriteXml(pathName);
            }
            finally
            {
                if (null != satelliteDataset)
                {
                    satelliteDataset.Dispose();
                }
            }
        }

        /// <summary>
        /// Configures all parent relations in the dataset to have nested relations where applicable.
        /// </summary>
        /// <param name="dataset">A Quantitation Dataset.</param>
        private static void NestRelations(QuantitationDataSet dataset)
        {
            foreach (DataTable table in dataset.Tables)
            {
                foreach (Constraint constraint in table.Constraints)
                {
                    // The relation is looked up under the constraint's name, so each foreign key's
                    // relation must share that name. Excluding FK_Peak_PeakQualifier leaves peak
                    // qualifiers as top-level elements instead of nesting them inside their peak.
                    if ((constraint is ForeignKeyConstraint) && ("FK_Peak_PeakQualifier" != constraint.ConstraintName))
                    {
                        table.ParentRelations[constraint.ConstraintName].Nested = true;
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The paths are used as typed, with no checks. The input folder must be set before
        /// WriteQuantResultsToDataSet, and Load must run before the results are read.
        /// </summary>
        private void buttonTranslate_Click(object sender, EventArgs e)
        {
            string strInputFileName = textBoxInputFilePathName.Text;
            string strOutputFileName = textBoxOutputFilePathName.Text;

            QUANT_RSLTFILE_MEMMAP quantResultsMemMap = new QUANT_RSLTFILE_MEMMAP(strInputFileName);

            // set the input file folder to this string
            strInputFileFolderName = Path.GetDirectoryName(textBoxInputFilePathName.Text);

            // Load the quant results into member fields
            quantResultsMemMap.Load();

            // Create a new dataset in memory
            QuantitationDataSet quantitationDataSet = new QuantitationDataSet();

            // Run the quant results data into the quant dataset, transforming the structures
            WriteQuantResultsToDataSet(quantResultsMemMap, quantitationDataSet);

            // The dataset is marked unchanged here, and SaveAs calls AcceptChanges again before
            // copying the tables.
            quantitationDataSet.AcceptChanges();

            // Write the new quant results XML dataset to the output file
            SaveAs(quantitationDataSet, strOutputFileName);
        }

        private void FormExportQuantResults_Load(object sender, EventArgs e)
        {
            // Shows the program version in the status strip when the form opens.
            toolStripStatusLabelTranslateQuantResVersion.Text = Program.GetVersionInfo();
        }

        /// <summary>
        /// Flips the check mark by hand. The new state takes effect on the next translation, where
        /// it is read for every compound and qualifier.
        /// </summary>
        private void forceAgileIntegratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            (sender as ToolStripMenuItem).Checked = !(sender as ToolStripMenuItem).Checked;
        }

        #endregion
    }
}
