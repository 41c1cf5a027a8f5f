/*
 * Builds extraction parameter sets for chromatograms and spectra from the target compound and
 * qualifier rows of a quantitation method. Each public builder starts either from a fresh quant
 * parameter object or from a template the subclass supplies. It then sets the storage, scan-type
 * and polarity filters, a retention-time scan range, mass ranges, and finally the collision-energy
 * and fragmentor-voltage ranges. Qualifier builders first build the parent compound's parameters
 * and then overwrite only the fields the qualifier row defines. Static helpers turn a center m/z
 * and a left/right window (absolute, ppm or percent) into ranges, with null row values falling
 * back to method setup defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.ChromatographicAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using MSD = Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Subclasses supply the two template parameter objects and may override the virtual mass-range
    /// steps. Everything else is shared logic that reads row fields and turns them into range
    /// objects.
    /// </summary>
    public abstract class ParamSetBuilder : IParamSetBuilder
	{
        /// <summary>
        /// Used when optimizeForQuant is false. The builders set their properties directly on
        /// whatever object this getter returns.
        /// </summary>
        protected abstract IPSetExtractChrom ExtractChromPSetTemplate { get; }
        protected abstract IPSetExtractSpectrum ExtractSpectrumPSetTemplate { get; }

        #region PSetBuilder definitions

		/// <summary>
		/// Passes optimizeForQuant as false, so the template object is used and the desired storage
		/// type is set from the batch.
		/// </summary>
		public IPSetExtractChrom GetTargetCompoundChromatogramParameters(ITargetCompoundRow compoundRow)
		{
			return GetTargetCompoundChromatogramParameters(compoundRow, false);
		}

        /// <summary>
        /// Fills the scan, polarity, retention-time and mass filters first, then adds the
        /// collision-energy and fragmentor-voltage ranges from the same compound row.
        /// </summary>
        public IPSetExtractChrom GetTargetCompoundChromatogramParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant)
        {
            IPSetExtractChrom paramSet = GetChromatogramParameters(compoundRow, optimizeForQuant);

            paramSet.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
            paramSet.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);
            return paramSet;
        }

		/// <summary>
		/// Shared core for the compound, qualifier and area-correction chromatogram builders. The
		/// storage type is set only on the template path; the quant object keeps whatever storage
		/// setting it was created with.
		/// </summary>
		private IPSetExtractChrom GetChromatogramParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant)
		{
			IPSetExtractChrom paramSet = CreatePSetExtractChrom(optimizeForQuant);
			if (!optimizeForQuant)
			{
                // Profile versus Any is decided once per batch, from the batch row that owns the
                // compound.
                if (MSDataAccess.UseProfileData(compoundRow.GetBatchRowParent()))
                {
				    paramSet.DesiredMSStorage = DesiredMSStorageType.Profile;
                }
                else
				{
				    paramSet.DesiredMSStorage = DesiredMSStorageType.Any;
                }
			}

            // A null scan type is passed to the parser as an empty string. The single parsed scan
            // type then drives both the MS level filter and the scan type filter.
            ScanType scanType = Enums.ParseScanType(compoundRow.IsScanTypeNull() ? "" : compoundRow.ScanType);
			paramSet.MSLevelFilter = Enums.ToMSLevel(scanType);
            paramSet.MSScanTypeFilter = Enums.ToMSScanType(scanType);

			// A non-null polarity string goes through Enum.Parse, so it must match an IonPolarity
			// member name; otherwise Enum.Parse throws instead of falling back to Any.
			paramSet.IonPolarityFilter = compoundRow.IsIonPolarityNull() ? IonPolarity.Any : (IonPolarity)Enum.Parse(typeof(IonPolarity), compoundRow.IonPolarity);
            paramSet.ScanRange = GetRetentionTimeRange(compoundRow);
            // Virtual, so a subclass can choose different include and m/z-of-interest ranges after
            // the filters above are set.
            DefineChromMassRange(paramSet, compoundRow);
            return paramSet;
        }

        /// <summary>
        /// Builds a chromatogram for one transition within caller-given retention-time bounds. The
        /// product m/z becomes the include range and the precursor m/z becomes the m/z-of-interest
        /// filter, both widened with the compound row's window settings. No collision-energy or
        /// fragmentor-voltage range is set here.
        /// </summary>
        internal IPSetExtractChrom GetTMRMChromatogramParameters(ITargetCompoundRow compoundRow, double rtStart, double rtEnd, 
                                                                              Transition tmrm, bool optimizeForQuant)
        {
            IPSetExtractChrom paramSet = CreatePSetExtractChrom(optimizeForQuant);
            if (!optimizeForQuant)
            {
                if (MSDataAccess.UseProfileData(compoundRow.GetBatchRowParent()))
                {
                    paramSet.DesiredMSStorage = DesiredMSStorageType.Profile;
                }
                else
                {
                    paramSet.DesiredMSStorage = DesiredMSStorageType.Any;
                }
            }

            // The scan type is forced to MS whatever the row's own ScanType holds.
            ScanType scanType = ScanType.MS;
            paramSet.MSLevelFilter = Enums.ToMSLevel(scanType);
            paramSet.MSScanTypeFilter = Enums.ToMSScanType(scanType);

            paramSet.IonPolarityFilter = compoundRow.IsIonPolarityNull() ? IonPolarity.Any : (IonPolarity)Enum.Parse(typeof(IonPolarity), compoundRow.IonPolarity);
            paramSet.ScanRange = CreateRTRange(rtStart, rtEnd);

            // The collection takes its unit and value type from the one range it will hold, so the
            // collection and its member agree.
            RangeCollection includeMassRanges = new RangeCollection();
            IRange mzRange = GetMZRange(tmrm.ProductMz, compoundRow);
            includeMassRanges.DataUnit = mzRange.DataUnit;
            includeMassRanges.DataValueType = mzRange.DataValueType;
            includeMassRanges.Add(mzRange);
            paramSet.IncludeMassRanges = includeMassRanges;

            // The precursor window goes into a separate collection, so the two filters never share
            // an instance.
            RangeCollection selectedMassRanges = new RangeCollection();
            IRange selectedMzRange = GetMZRange(tmrm.PrecursorMz, compoundRow);
            selectedMassRanges.DataUnit = selectedMzRange.DataUnit;
            selectedMassRanges.DataValueType = selectedMzRange.DataValueType;
            selectedMassRanges.Add(selectedMzRange);
            paramSet.MzOfInterestFilter = selectedMassRanges;

            return paramSet;
        }

        /// <summary>
        /// Returns a new quant object when optimizing, otherwise the template. The chromatogram
        /// type is forced to MzRange in every case except a template already set to
        /// TotalMassChromatogram, which keeps that type.
        /// </summary>
        private IPSetExtractChrom CreatePSetExtractChrom(bool optimizeForQuant)
        {
          IPSetExtractChrom paramSet = optimizeForQuant ? new QuantPSetExtractChrom() : ExtractChromPSetTemplate;
          if (optimizeForQuant || paramSet.ChromatogramType != ChromType.TotalMassChromatogram)
          {
              paramSet.ChromatogramType = ChromType.MzRange;
          }
          // Fixed-point single-m/z expansion is applied on both paths, overriding any template
          // setting.
          paramSet.SingleMzExpansionMode = MSD.SingleMzExpansionMode.FixedPoint;
          return paramSet;
        }

		/// <summary>
		/// Uses the template path (optimizeForQuant false), like the compound overload.
		/// </summary>
		public IPSetExtractChrom GetTargetQualifierChromatogramParameters(ITargetQualifierRow qualifierRow)
		{
			return GetTargetQualifierChromatogramParameters(qualifierRow, false);
		}

        /// <summary>
        /// Builds the parent compound's chromatogram first, then layers the qualifier on top. The
        /// qualifier's m/z replaces the include ranges only if its MZ is set, and its selected m/z
        /// replaces the filter only if set. Polarity and scan type likewise keep the parent's
        /// values when the qualifier's fields are null.
        /// </summary>
        public IPSetExtractChrom GetTargetQualifierChromatogramParameters(ITargetQualifierRow qualifierRow, 
                    bool optimizeForQuant)
        {
            // This call already applies the compound's mass ranges, so they stay in force wherever
            // the qualifier leaves a field null.
            IPSetExtractChrom paramSet = GetChromatogramParameters(qualifierRow.GetTargetCompoundRowParent(), optimizeForQuant);            
            DefineChromMassRange(paramSet, qualifierRow);
            // Collision energy and fragmentor voltage come from the qualifier row only; the
            // parent's values never apply here, even when the qualifier's fields are null.
            paramSet.CollisionEnergy = GetCollisionEnergyRange(qualifierRow, optimizeForQuant);
            paramSet.FragmentorVoltage = GetFragmentorVoltageRange(qualifierRow, optimizeForQuant);

            if (!qualifierRow.IsIonPolarityNull())
            {
                paramSet.IonPolarityFilter = (IonPolarity)Enum.Parse(typeof(IonPolarity), qualifierRow.IonPolarity);
            }
            if (!qualifierRow.IsScanTypeNull())
            {
                ScanType scanType = Enums.ParseScanType(qualifierRow.ScanType);
                paramSet.MSLevelFilter = Enums.ToMSLevel(scanType);
                paramSet.MSScanTypeFilter = Enums.ToMSScanType(scanType);
            }
			return paramSet;
		}

        /// <summary>
        /// Starts from the compound's chromatogram and then swaps in the area-correction masses.
        /// Fields the row leaves null keep the compound's normal ranges.
        /// </summary>
        public IPSetExtractChrom GetAreaCorrectionChromatogramParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant)
        {
            IPSetExtractChrom paramSet = GetChromatogramParameters(compoundRow, optimizeForQuant);
            SetAreaCorrectionMassRange(paramSet, compoundRow);
            paramSet.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
            paramSet.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);            
            return paramSet;
        }

		/// <summary>
		/// Builds spectrum extraction parameters. The storage type is set on both paths here,
		/// unlike in the chromatogram builders. The scan range is the primary peak's integration
		/// span, falling back to the retention-time window, and the mass range is set by the
		/// virtual DefineSpectrumMassRange.
		/// </summary>
		public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant)
        {
            IPSetExtractSpectrum paramSet = optimizeForQuant ? new QuantPSetExtractSpectrum() : ExtractSpectrumPSetTemplate;
            if (MSDataAccess.UseProfileData(compoundRow.GetBatchRowParent()))
            {
                paramSet.DesiredMSStorage = DesiredMSStorageType.Profile;
            }
            else
            {
                paramSet.DesiredMSStorage = DesiredMSStorageType.Any;
            }

            // If Optimize for Quant is checked, always average the spectrum.
			if (optimizeForQuant)
			{
				paramSet.AverageSpectrum = true;
			}
			else
			{
				paramSet.AverageSpectrum = false;
			}

            // In quant mode, non-MS signals give Centroid instead of NamedPeaks; see
            // GetSpectrumType.
            paramSet.SpectrumType = GetSpectrumType(compoundRow, optimizeForQuant);
            // Only the scan type filter is set for spectra; no MS level filter is applied here.
            ScanType scanType = Enums.ParseScanType(compoundRow.IsScanTypeNull() ? "" : compoundRow.ScanType);
            paramSet.MSScanTypeFilter = Enums.ToMSScanType(scanType);
            paramSet.IonPolarityFilter = compoundRow.IsIonPolarityNull() ? IonPolarity.Any : (IonPolarity)Enum.Parse(typeof(IonPolarity), compoundRow.IonPolarity);

            // XDacQuant time range for spectrum extraction is the (integration) start/end for the 
            // primary peak (the retention time window if no primary peak)
            var rtRangeForSpectrum = GetRTRangeForSpectrum(compoundRow);
            // ScanRange takes a collection, so the single retention-time range is wrapped, copying
            // its unit and value type.
            var rtRangeForSpectrumCollection = new RangeCollection();
            IRange range = rtRangeForSpectrum;
            rtRangeForSpectrumCollection.DataUnit = range.DataUnit;	
            rtRangeForSpectrumCollection.DataValueType = range.DataValueType;
            rtRangeForSpectrumCollection.Add(rtRangeForSpectrum);
            paramSet.ScanRange = rtRangeForSpectrumCollection;
            // Empties any existing filter collection before DefineSpectrumMassRange assigns its
            // own.
            if (paramSet.MzOfInterestFilter != null)
            {
                paramSet.MzOfInterestFilter.Clear();
            }
            DefineSpectrumMassRange(paramSet, compoundRow);
			paramSet.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
            paramSet.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);
            return paramSet;
        }

		/// <summary>
		/// The peak's StartX and EndX become the retention-time bounds, replacing the
		/// integration-based range.
		/// </summary>
		public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(ITargetCompoundRow compoundRow, IChromPeak selectedPeak, bool optimizeForQuant)
        {
            return GetTargetCompoundSpectrumParameters(compoundRow, selectedPeak.StartX, selectedPeak.EndX, optimizeForQuant);
        }

        /// <summary>
        /// The base builder leaves exactly one scan range, so removing index 0 and adding the new
        /// range swaps it. For example, with a built range of 4.5–5.5 and arguments 4.8 and 5.1,
        /// ScanRange ends up holding only 4.8–5.1.
        /// </summary>
        public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(ITargetCompoundRow compoundRow, double rtRangeStart, double rtRangeEnd, bool optimizeForQuant)
        {
            IPSetExtractSpectrum paramSet = GetTargetCompoundSpectrumParameters(compoundRow, optimizeForQuant);
            RangeCollection ranges = paramSet.ScanRange;
            if (ranges.Count > 0)
            {
                ranges.RemoveAt(0);
            }
            ranges.Add(CreateRTRange(rtRangeStart, rtRangeEnd));
            paramSet.ScanRange = ranges;
            return paramSet;
        }

        /// <summary>
        /// Builds the parent compound's spectrum parameters, then applies the qualifier's scan type
        /// (if set), mass range, collision energy and fragmentor voltage.
        /// </summary>
        public IPSetExtractSpectrum GetTargetQualifierSpectrumParameters(ITargetQualifierRow qualifierRow, bool optimizeForQuant)
        {
            IPSetExtractSpectrum paramSet = GetTargetCompoundSpectrumParameters(qualifierRow.GetTargetCompoundRowParent(), optimizeForQuant);
            if (!qualifierRow.IsScanTypeNull())
            {
                ScanType scanType = Enums.ParseScanType(qualifierRow.ScanType);
                paramSet.MSScanTypeFilter = Enums.ToMSScanType(scanType);
            }
            // In the base class this resolves back to the parent compound, so the full-range m/z
            // filter is the same as for the compound.
            DefineSpectrumMassRange(paramSet, qualifierRow);
			paramSet.CollisionEnergy = GetCollisionEnergyRange(qualifierRow, optimizeForQuant);
            paramSet.FragmentorVoltage = GetFragmentorVoltageRange(qualifierRow, optimizeForQuant);
            return paramSet;
        }

        /// <summary>
        /// Builds a precursor/product chromatogram from explicit values rather than row fields. A
        /// null compoundRow is allowed: the m/z windows then use the MRM defaults and the
        /// collision-energy and fragmentor-voltage ranges are skipped. No storage type or scan-type
        /// filter is set on this path.
        /// </summary>
        public IPSetExtractChrom GetChromatogramParameters(double rtStart, double rtEnd, double precursorIon, double[] productIons, IonPolarity ionPolarity, ITargetCompoundRow compoundRow, bool optimizeForQuant)
        {
            IPSetExtractChrom paramSet = CreatePSetExtractChrom(optimizeForQuant);
            paramSet.IonPolarityFilter = ionPolarity;
            paramSet.ScanRange = CreateRTRange(rtStart, rtEnd);

                RangeCollection selectedMassRanges = new RangeCollection();
                IRange mzRange = CreateMZRange(precursorIon, compoundRow);
                selectedMassRanges.DataUnit = mzRange.DataUnit;
                selectedMassRanges.DataValueType = mzRange.DataValueType;
                selectedMassRanges.Add(mzRange);
                paramSet.MzOfInterestFilter = selectedMassRanges;

                RangeCollection includeMassRanges = new RangeCollection();
                // One include range per product ion; an empty array leaves the include collection
                // empty.
                foreach (double productIon in productIons)
                {
                    IRange mzRange2 = CreateMZRange(productIon, compoundRow);
                    includeMassRanges.DataUnit = mzRange2.DataUnit;
                    includeMassRanges.DataValueType = mzRange2.DataValueType;
                    includeMassRanges.Add(mzRange2);
                }
                paramSet.IncludeMassRanges = includeMassRanges;

                if (compoundRow != null)
                {
                    paramSet.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
                    paramSet.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);
                }
            
            return paramSet;
        }

        /// <summary>
        /// The include ranges hold the MZ window followed by one window per parseable MZAdditional
        /// entry. When MZ is null, no include collection is built and MZAdditional is ignored.
        /// </summary>
        protected virtual void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow)
        {
            if (!compoundRow.IsMZNull())
            {
                RangeCollection chromatogramMasses = new RangeCollection();
                IRange mzRange = GetMZRange(compoundRow);
                chromatogramMasses.DataUnit = mzRange.DataUnit;
                chromatogramMasses.DataValueType = mzRange.DataValueType;
                chromatogramMasses.Add(mzRange);
                paramSet.IncludeMassRanges = chromatogramMasses;

                if (!compoundRow.IsMZAdditionalNull())
                {
                    // MZAdditional is a semicolon-separated list. Entries that fail
                    // Double.TryParse (invariant culture first, then the current one), including
                    // empty ones from a trailing ';', are skipped. Each parsed value uses the
                    // compound's window settings.
                    string[] mzs = compoundRow.MZAdditional.Split(';');
                    foreach (string mzString in mzs)
                    {
                        double mz;
                        if (Double.TryParse(mzString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mz) || Double.TryParse(mzString, out mz))
                        {
                            IRange mzRange2 = GetMZRange(mz, compoundRow);
                            paramSet.IncludeMassRanges.Add(mzRange2);
                        }
                    }
                }
            }
            // A selected m/z of zero or less is treated like null, leaving any existing
            // m/z-of-interest filter unchanged.
            if (!compoundRow.IsSelectedMZNull() && 0.0 < compoundRow.SelectedMZ)
            {
                RangeCollection chromatogramMasses = new RangeCollection();
                IRange mzRange = GetSelectedMZRange(compoundRow);
                chromatogramMasses.DataUnit = mzRange.DataUnit;
                chromatogramMasses.DataValueType = mzRange.DataValueType;
                chromatogramMasses.Add(mzRange);
                paramSet.MzOfInterestFilter = chromatogramMasses;
            }
        }

        /// <summary>
        /// The qualifier's own window settings are used for both ranges. Unlike the compound
        /// overload, a set SelectedMZ is used without checking that it is positive.
        /// </summary>
        protected virtual void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetQualifierRow qualifierRow)
        {
            ITargetCompoundRow compoundRow = qualifierRow.GetTargetCompoundRowParent();
            if (!qualifierRow.IsMZNull())
            {
                RangeCollection masses = new RangeCollection();
                IRange mzRange = GetMZRange(qualifierRow);
                masses.DataUnit = mzRange.DataUnit;
                masses.DataValueType = mzRange.DataValueType;
                masses.Add(mzRange);
                paramSet.IncludeMassRanges = masses;
            }
            if (!qualifierRow.IsSelectedMZNull())
            {
                RangeCollection masses = new RangeCollection();
                IRange mzRange = CreateMZRange(qualifierRow.SelectedMZ, qualifierRow);
                masses.DataUnit = mzRange.DataUnit;
                masses.DataValueType = mzRange.DataValueType;
                masses.Add(mzRange);
                paramSet.MzOfInterestFilter = masses;
            }
        }

        /// <summary>
        /// The spectrum is left unrestricted: both the mass range and the single m/z-of-interest
        /// range span 0 to Double.MaxValue. The base version ignores the compound row.
        /// </summary>
        protected virtual void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            IRange mzRange = new MinMaxRange(0.0, Double.MaxValue);
            mzRange.DataValueType = DataValueType.Double;
            mzRange.DataUnit = DataUnit.Mass;
            paramSet.MassRange = mzRange;

            RangeCollection masses = new RangeCollection();
            masses.DataValueType = DataValueType.Double;
            masses.DataUnit = DataUnit.Mass;
            masses.Add(mzRange);
            paramSet.MzOfInterestFilter = masses;
        }

        /// <summary>
        /// Qualifiers share their parent compound's spectrum mass range unless a subclass overrides
        /// this overload.
        /// </summary>
        protected virtual void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetQualifierRow qualifierRow)
        {
            DefineSpectrumMassRange(paramSet, qualifierRow.GetTargetCompoundRowParent());
        }

        #endregion

        #region Common parameter definitions

		/// <summary>
		/// Builds the retention-time window around the expected retention time. If the retention
		/// time or either delta is null, the result is the degenerate range 0–0.
		/// </summary>
		public static MinMaxRange GetRetentionTimeRange(ITargetCompoundRow compoundRow)
        {
			double rtMin = 0.0;
			double rtMax = 0.0;
			
			if (!compoundRow.IsRetentionTimeNull() && !compoundRow.IsLeftRetentionTimeDeltaNull() && !compoundRow.IsRightRetentionTimeDeltaNull())
			{
				double leftDelta = compoundRow.LeftRetentionTimeDelta;
				double rightDelta = compoundRow.RightRetentionTimeDelta;
				RTRecognitionWindowUnits units = GetRetentionTimeDeltaUnits(compoundRow);
				// Percent deltas are scaled by the retention time. For example, RT 5.0 with left
				// 10 and right 10 percent gives deltas of 0.5 each, so the window is 4.5–5.5.
				if (RTRecognitionWindowUnits.Percent == units)
				{
                    leftDelta *= (compoundRow.RetentionTime / 100.0);
                    rightDelta *= (compoundRow.RetentionTime / 100.0);
				}

                // Clamps the start at zero, but not the end. For example, RT 1.0 with a left delta
                // of 2 gives a start of 0 rather than −1.
                rtMin = Math.Max(0.0, compoundRow.RetentionTime - leftDelta);
                rtMax = compoundRow.RetentionTime + rightDelta;
			}

			return CreateRTRange(rtMin, rtMax);
        }

        /// <summary>
        /// Prefers the primary peak's integration start and end. It falls back to the
        /// retention-time window when there is no primary peak or either integration time is null.
        /// </summary>
        public static MinMaxRange GetRTRangeForSpectrum(ITargetCompoundRow compoundRow)
        {
            MinMaxRange rtRange = null;
            IPeakRow peakRow = compoundRow.GetPrimaryPeakRow();
            if (peakRow != null && !peakRow.IsIntegrationStartTimeNull() && !peakRow.IsIntegrationEndTimeNull())
            {
                rtRange = CreateRTRange(peakRow.IntegrationStartTime, peakRow.IntegrationEndTime);
            }
            if (rtRange == null)
            {
                rtRange = GetRetentionTimeRange(compoundRow);
            }
            return rtRange;
        }

		/// <summary>
		/// Defaults to Min when the field is null; Min is also passed to the parser as its fallback
		/// value.
		/// </summary>
		public static RTRecognitionWindowUnits GetRetentionTimeDeltaUnits(ITargetCompoundRow compoundRow)
		{
			RTRecognitionWindowUnits rtUnits = RTRecognitionWindowUnits.Min;
	        if (!compoundRow.IsRetentionTimeDeltaUnitsNull())
			{
			    rtUnits = Enums.ParseRTRecognitionWindowUnits(compoundRow.RetentionTimeDeltaUnits, rtUnits);
			}
			
			return rtUnits;
		}

        /// <summary>
        /// All retention-time ranges built here are tagged Float and Time, which is what the
        /// scan-range filters receive.
        /// </summary>
        public static MinMaxRange CreateRTRange(double rtMin, double rtMax)
        {
            MinMaxRange range = new MinMaxRange(rtMin, rtMax);
            range.DataValueType = DataValueType.Float;
            range.DataUnit = DataUnit.Time;
            return range;
        }

        /// <summary>
        /// Returns the compound's m/z window first, then one per qualifier in the order
        /// GetQualifierRows returns them. Each window is turned into plain start/end bounds.
        /// </summary>
        public static List<DoubleRange> GetTargetAndQualifierMzRanges(ITargetCompoundRow compoundRow)
        {
            List<DoubleRange> mzRangeForTargetAndQualifiers = new List<DoubleRange>();

            // Target compound range
            var mzRange = GetMZRange(compoundRow);
            mzRangeForTargetAndQualifiers.Add(new DoubleRange(mzRange.Start, mzRange.End));

            // Qualifier ranges
            var qualifierRows = compoundRow.GetQualifierRows();
            foreach (var qualifierRow in qualifierRows)
            {
                mzRange = GetMZRange(qualifierRow);
                mzRangeForTargetAndQualifiers.Add(new DoubleRange(mzRange.Start, mzRange.End));
            }

            return mzRangeForTargetAndQualifiers;
        }

        /// <summary>
        /// Each side of the window falls back independently to the method setup default when the
        /// row value is null. The unit string stays null when unset, which means absolute deltas.
        /// </summary>
        public static IRange GetMZRange(ITargetCompoundRow compoundRow)
        {
            double left = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double right = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
            return CreateMZRange(compoundRow.MZ, left, right, mzExtractionWindowUnits);
        }

        public static IRange GetMZRange(ITargetQualifierRow qualifierRow)
        {
            double left = qualifierRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : qualifierRow.MZExtractionWindowFilterLeft;
            double right = qualifierRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : qualifierRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = qualifierRow == null || qualifierRow.IsMZExtractionWindowUnitsNull() ? null : qualifierRow.MZExtractionWindowUnits;
            return CreateMZRange(qualifierRow.MZ, left, right, mzExtractionWindowUnits);
        }

        /// <summary>
        /// Same window rules as the compound overload, but centered on a caller-given m/z. Used for
        /// MZAdditional entries and transition masses.
        /// </summary>
        public static IRange GetMZRange(double mz, ITargetCompoundRow compoundRow)
        {
            double left = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double right = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
            return CreateMZRange(mz, left, right, mzExtractionWindowUnits);
        }

        /// <summary>
        /// Replaces, rather than adds to, the existing include and m/z-of-interest ranges with
        /// windows around the area-correction masses. The window settings come from the compound
        /// row.
        /// </summary>
        private void SetAreaCorrectionMassRange(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow)
        {
            if (!compoundRow.IsAreaCorrectionMZNull())
            {
                double left = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
                double right = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
                string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
                IRange mzRange = CreateMZRange(compoundRow.AreaCorrectionMZ, left, right, mzExtractionWindowUnits);
                
                paramSet.IncludeMassRanges.Clear();
                paramSet.IncludeMassRanges.Add(mzRange);
            }
            if (!compoundRow.IsAreaCorrectionSelectedMZNull())
            {
                double left = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
                double right = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
                string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
                IRange mzRange = CreateMZRange(compoundRow.AreaCorrectionSelectedMZ, left, right, mzExtractionWindowUnits);
                
                paramSet.MzOfInterestFilter.Clear();
                paramSet.MzOfInterestFilter.Add(mzRange);
            }
        }

        /// <summary>
        /// Same window logic as GetMZRange, centered on SelectedMZ instead of MZ.
        /// </summary>
        protected static IRange GetSelectedMZRange(ITargetCompoundRow compoundRow)
        {
            double left = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double right = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
            return CreateMZRange(compoundRow.SelectedMZ, left, right, mzExtractionWindowUnits);
        }

        /// <summary>
        /// Qualifier counterpart: the window settings come from the qualifier row, not its parent
        /// compound.
        /// </summary>
        protected static IRange GetSelectedMZRange(ITargetQualifierRow qualifierRow)
        {
            double left = qualifierRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : qualifierRow.MZExtractionWindowFilterLeft;
            double right = qualifierRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : qualifierRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = qualifierRow == null || qualifierRow.IsMZExtractionWindowUnitsNull() ? null : qualifierRow.MZExtractionWindowUnits;
            return CreateMZRange(qualifierRow.SelectedMZ, left, right, mzExtractionWindowUnits);
        }

        /// <summary>
        /// For neutral gain/loss charted compounds only, and NEGATIVE NeutralLossGain value in the RefLib/CompoundTable
        /// </summary>
        protected IRange GetNeutralGainLossMZRange(ITargetCompoundRow compoundRow)
        {
            // The absolute value of NeutralLossGain is used as the center, so a stored −18 and 18
            // give the same range.
            double left = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double right = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
            return CreateMZRange(Math.Abs(compoundRow.NeutralLossGain), left, right, mzExtractionWindowUnits);
        }

		/// <summary>
		/// Returns the window half-widths in m/z units rather than a range, using the same
		/// conversion as CreateMZRange. For example, mz 500 with 10 ppm on each side gives deltas
		/// of 0.005.
		/// </summary>
		public static void GetMzDelta(double mz, ITargetCompoundRow compoundRow, out double leftDelta, out double rightDelta)
		{
            leftDelta = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            rightDelta = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
			if (Enums.MZDeltaUnits_PPM == mzExtractionWindowUnits)
			{
				double unitQuantity = mz / 1000000.0;
				leftDelta = leftDelta * unitQuantity;
				rightDelta = rightDelta * unitQuantity;
			}
			else if (Enums.MZDeltaUnits_Percent == mzExtractionWindowUnits)
			{
				double unitQuantity = mz / 100;
				leftDelta = leftDelta * unitQuantity;
				rightDelta = rightDelta * unitQuantity;
			}
		}

        /// <summary>
        /// A null row is allowed here. Unset sides fall back to the MRM window defaults, not the
        /// general ones used by the other row-based helpers.
        /// </summary>
        internal static IRange CreateMZRange(double mz, ITargetCompoundRow compoundRow)
        {
            double left = compoundRow == null || compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MrmMzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double right = compoundRow == null || compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MrmMzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = compoundRow == null || compoundRow.IsMZExtractionWindowUnitsNull() ? null : compoundRow.MZExtractionWindowUnits;
            return CreateMZRange(mz, left, right, mzExtractionWindowUnits);
        }

        /// <summary>
        /// A null qualifier is allowed too, but unlike the compound overload it falls back to the
        /// general window defaults.
        /// </summary>
        internal static IRange CreateMZRange(double mz, ITargetQualifierRow qualifierRow)
        {
            double left = qualifierRow == null || qualifierRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : qualifierRow.MZExtractionWindowFilterLeft;
            double right = qualifierRow == null || qualifierRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : qualifierRow.MZExtractionWindowFilterRight;
            string mzExtractionWindowUnits = qualifierRow == null || qualifierRow.IsMZExtractionWindowUnitsNull() ? null : qualifierRow.MZExtractionWindowUnits;
            return CreateMZRange(mz, left, right, mzExtractionWindowUnits);
        }

        /// <summary>
        /// Converts relative deltas into m/z units before building the range. For example, mz 200
        /// with 1 percent gives 2 on each side, so 198–202. A null or unrecognized unit string
        /// leaves the deltas as absolute values.
        /// </summary>
        public static IRange CreateMZRange(double mz, double leftDelta, double rightDelta, string units)		
		{
			if (Enums.MZDeltaUnits_PPM == units)
			{
				double unitQuantity = mz / 1000000.0;
				leftDelta = leftDelta * unitQuantity;
				rightDelta = rightDelta * unitQuantity;
			}
			else if (Enums.MZDeltaUnits_Percent == units)
			{
				double unitQuantity = mz / 100;
				leftDelta = leftDelta * unitQuantity;
				rightDelta = rightDelta * unitQuantity;
			}

            // The range keeps the center and separate left and right extents, so uneven windows
            // are preserved.
            MSD.AsymmetricRange range = new MSD.AsymmetricRange(mz, leftDelta, rightDelta);
            range.DataValueType = DataValueType.Double;
            range.DataUnit = DataUnit.Mass;
            return range;
        }

        /// <summary>
        /// Plain low/high m/z range with the same Double and Mass tags as the windowed ranges.
        /// </summary>
        public static IRange CreateMZRange(double mzLow, double mzHigh)
        {
            MinMaxRange range = new MinMaxRange(mzLow, mzHigh);
            range.DataValueType = DataValueType.Double;
            range.DataUnit = DataUnit.Mass;
            return range;
        }

        /// <summary>
        /// Converts bounds to center and width. For example, 250–260 becomes center 255 and width
        /// 10, tagged Int and Wavelength.
        /// </summary>
        public static IRange CreateWavelengthRange(double low, double high)
        {
            double mean = 0.5 * (low + high);
            double width = high - low;

            CenterWidthRange range = new CenterWidthRange(mean, width);
            range.DataValueType = DataValueType.Int;
			range.DataUnit = DataUnit.Wavelength;
            return range;
        }

		/// <summary>
		/// Adds the m/z window of each qualifier flagged AreaSum that has an MZ. It expects
		/// paramSet's include and m/z-of-interest collections to already exist.
		/// </summary>
		protected virtual void AddSummedQualifiers(ITargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
		{
			ITargetQualifierRow[] qualifiers = compoundRow.GetQualifierRows();
			foreach (ITargetQualifierRow qualifier in qualifiers)
			{
				if (!qualifier.IsAreaSumNull() && qualifier.AreaSum && !qualifier.IsMZNull())
				{
					paramSet.IncludeMassRanges.Add(GetMZRange(qualifier));
					// The qualifier's selected m/z is added only when both selected values are set
					// and differ, so an identical precursor window isn't listed twice.
					if (!qualifier.IsSelectedMZNull() && !compoundRow.IsSelectedMZNull() && qualifier.SelectedMZ != compoundRow.SelectedMZ)
					{
						paramSet.MzOfInterestFilter.Add(GetSelectedMZRange(qualifier));
					}
				}
			}
		}

		/// <summary>
		/// Returns center ± delta, for example 20 ± 5 giving 15–25, with no clamp at zero. A null
		/// value, a null delta or a delta of zero or less yields an empty MinMaxRange in normal
		/// mode and null in quant mode.
		/// </summary>
		public IRange GetCollisionEnergyRange(ITargetCompoundRow compoundRow, bool optimizeForQuant)
		{
            if (compoundRow.IsCollisionEnergyDeltaNull() || compoundRow.IsCollisionEnergyNull() || compoundRow.CollisionEnergyDelta <= 0)
            {
                if (!optimizeForQuant)
                {
                    return new MinMaxRange();
                }
                return null;
            }

            double collisionEnergy = compoundRow.CollisionEnergy;
            double collisionEnergyDelta = compoundRow.CollisionEnergyDelta;
            return new MinMaxRange(collisionEnergy - collisionEnergyDelta, collisionEnergy + collisionEnergyDelta);
		}

        /// <summary>
        /// Qualifier counterpart with the same rules, reading only the qualifier's own fields.
        /// </summary>
        public IRange GetCollisionEnergyRange(ITargetQualifierRow qualifierRow, bool optimizeForQuant)
        {
            if (qualifierRow.IsCollisionEnergyDeltaNull() || qualifierRow.IsCollisionEnergyNull() || qualifierRow.CollisionEnergyDelta <= 0)
            {
                if (!optimizeForQuant)
                {
                    return new MinMaxRange();
                }
                return null;
            }

            double collisionEnergy = qualifierRow.CollisionEnergy;
            double collisionEnergyDelta = qualifierRow.CollisionEnergyDelta;
            return new MinMaxRange(collisionEnergy - collisionEnergyDelta, collisionEnergy + collisionEnergyDelta);
        }

        /// <summary>
        /// Same null and delta rules as the collision energy, but the lower bound is clamped at
        /// zero. For example, 100 ± 150 gives 0–250.
        /// </summary>
        public IRange GetFragmentorVoltageRange(ITargetCompoundRow compoundRow, bool optimizeForQuant)
        {
            if (compoundRow.IsFragmentorVoltageDeltaNull() || compoundRow.IsFragmentorVoltageNull() || compoundRow.FragmentorVoltageDelta <= 0)
            {
                if (!optimizeForQuant)
                {
                    return new MinMaxRange();
                }
                return null;
            }

            double fragmentorVoltageEnergy = compoundRow.FragmentorVoltage;
            double fragmentorVoltageDelta = compoundRow.FragmentorVoltageDelta;
            return new MinMaxRange(Math.Max(0, fragmentorVoltageEnergy - fragmentorVoltageDelta), 
                            fragmentorVoltageEnergy + fragmentorVoltageDelta);
        }

        /// <summary>
        /// Qualifier counterpart with the same clamp, reading only the qualifier's own fields.
        /// </summary>
        public IRange GetFragmentorVoltageRange(ITargetQualifierRow qualifierRow, bool optimizeForQuant)
        {
            if (qualifierRow.IsFragmentorVoltageDeltaNull() || qualifierRow.IsFragmentorVoltageNull() || qualifierRow.FragmentorVoltageDelta <= 0)
            {
                if (!optimizeForQuant)
                {
                    return new MinMaxRange();
                }
                return null;
            }

            double fragmentorVoltageEnergy = qualifierRow.FragmentorVoltage;
            double fragmentorVoltageDelta = qualifierRow.FragmentorVoltageDelta;
            return new MinMaxRange(Math.Max(0, fragmentorVoltageEnergy - fragmentorVoltageDelta),
                            fragmentorVoltageEnergy + fragmentorVoltageDelta);
        }
        #endregion

        #region Misc helper functions
        /// <summary>
        /// A null signal type counts as MS. MS signals on a batch whose instrument type is
        /// TimeOfFlight get Profile; everything else gets NamedPeaks.
        /// </summary>
        public static SpecType GetSpectrumType(ITargetCompoundRow compoundRow)
        {
            string signalType = compoundRow.IsSignalTypeNull() ? "MS" : compoundRow.SignalType;
            if ("MS" == signalType)
            {
                IBatchRow batchRow = compoundRow.GetBatchRowParent();
                if (!batchRow.IsInstrumentTypeNull() && "TimeOfFlight" == batchRow.InstrumentType)
                {
                    return SpecType.Profile;
                }
                else
                {
                    return SpecType.NamedPeaks;
                }
            }
            else
            {
                return SpecType.NamedPeaks;
            }
        }

        /// <summary>
        /// Outside quant mode this defers to the overload above. In quant mode the results are the
        /// same except for non-MS signals, which get Centroid.
        /// </summary>
        public static SpecType GetSpectrumType(ITargetCompoundRow compoundRow, bool optimizedForQuant)
        {
            if ( !optimizedForQuant )
            {
                return GetSpectrumType(compoundRow);
            }

            string signalType = compoundRow.IsSignalTypeNull() ? "MS" : compoundRow.SignalType;
            if ("MS" == signalType)
            {
                IBatchRow batchRow = compoundRow.GetBatchRowParent();
                if (!batchRow.IsInstrumentTypeNull() && "TimeOfFlight" == batchRow.InstrumentType)
                {
                    return SpecType.Profile;
                }
                else
                {
                    return SpecType.NamedPeaks;
                }
            }
            else
            {
                // This non-MS branch is the only place the quant path differs from the other
                // overload.
                return SpecType.Centroid;
            }        
        }
        #endregion Misc helper functions
	}
}
