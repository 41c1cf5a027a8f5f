/*
 * Builds one-line plot titles for chromatograms, total ion counts, instrument signals, wavelength
 * channels, mass spectra and UV spectra, and defines a small event-argument class for progress
 * reports. Every public Get*Title method first empties the one StringBuilder held by the instance.
 * It then appends a polarity sign and a scan-type segment built by private Add* helpers, then the
 * last component of the data directory path, and an optional no-data marker, before returning a
 * snapshot string. The three flag properties are read while a title is built, so they must be set
 * before the call. Two concurrent calls on one instance would write into the same buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Plot title builders.
    /// </summary>
    public class PlotTitles
    {
        /// <summary>
        /// Data folders.
        /// </summary>
        private const string FEATURE_CHROM = "ESM";
        private const string FEATURE_SPECTRUM = "SM";

        /// <summary>
        /// Numeric formatters.
        /// </summary>
        private INumericCustomFormat mzFormat;
        /// <summary>
        /// The retention-time format renders the minute values of contributing ranges, of scan
        /// ranges and of the deconvoluted scan start. The m/z format above renders every centered
        /// m/z value except the whole-number start-end pair written when the QRAI flag is set.
        /// </summary>
        private INumericCustomFormat rtFormat;
        /// <summary>
        /// The collision-energy format is used only by AddCollisionEnergyString, for the midpoint
        /// of a collision-energy range.
        /// </summary>
        private INumericCustomFormat ceFormat;

        /// <summary>
        /// Builder instance.
        /// </summary>
        private StringBuilder sb;

        /// <summary>
        /// Flags.
        /// </summary>
        private bool bgSubtracted;
        /// <summary>
        /// When set, the feature flag replaces the EIC or Scan label with an ESM or SM label in
        /// scan and product-ion titles. In those branches it is tested before bgSubtracted, so a
        /// feature title never gets the -B suffix.
        /// </summary>
        private bool featureData;
        /// <summary>
        /// When set, the m/z of interest is written as its start and end rounded to whole numbers
        /// instead of a formatted center. Only AddTransitionString and AddMzOfInterest read this
        /// flag; precursor-ion and neutral gain or loss chromatograms ignore it.
        /// </summary>
        private bool qraiData;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PlotTitles"/> class.
        /// </summary>
        /// <param name="numberFormat">Numeric format object.</param>
        public PlotTitles(INumericFormat numberFormat)
        {
            // The formats are looked up by key once, here; numberFormat must not be null. Later
            // changes to the source object's formats reach the titles only if the returned format
            // objects themselves change.
            this.mzFormat = numberFormat.GetFormat("MZ");
            this.rtFormat = numberFormat.GetFormat("RetentionTime");
            this.ceFormat = numberFormat.GetFormat("CollisionEnergy");

            // Capacity 256 is only the starting size and the builder grows for longer titles.
            // Because every public title method clears this shared builder first, each returned
            // string is an independent ToString snapshot.
            this.sb = new StringBuilder(256);
        }

        /// <summary>
        /// Flags feature data.
        /// </summary>
        public bool IsFeatureData
        {
            get
            {
                return this.featureData;
            }

            // The new value affects only titles built after this call; strings already returned
            // keep their old labels.
            set
            {
                this.featureData = value;
            }
        }

        /// <summary>
        /// Flags QRAI data.
        /// </summary>
        public bool IsQRAIData
        {
            get
            {
                return this.qraiData;
            }

            set
            {
                this.qraiData = value;
            }
        }

        /// <summary>
        /// Flags background subtracted data.
        /// </summary>
        public bool BackgroundSubtracted
        {
            get
            {
                return this.bgSubtracted;
            }

            // When set, most labels gain a "-B" suffix, for example " MRM-B" or " TIC-B ", except
            // where the feature flag chooses an ESM or SM label first.
            set
            {
                this.bgSubtracted = value;
            }
        }

        /// <summary>
        /// Gets the title for the chromatogram data.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <param name="scanCount">Scan count.</param>
        /// <returns>Plot title string.</returns>
        public string GetChromTitle(IPSetExtractChrom filter, string dataDirectory, int scanCount)
        {
            // Uses the filter's own scan-type filter as the selected type, so the title matches
            // the filter exactly.
            return this.GetChromTitle(filter, filter.MSScanTypeFilter, dataDirectory, scanCount);
        }

        /// <summary>
        /// Gets the title for the chromatogram data.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        /// <param name="selectedScanType">Selected scan type.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <param name="scanCount">Scan count.</param>
        /// <returns>Plot title string.</returns>
        public string GetChromTitle(IPSetExtractChrom filter, MSScanType selectedScanType, string dataDirectory, int scanCount)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Polarity
            string polarityString = (filter.IonPolarityFilter == IonPolarity.Negative) ? "-" : "+";
            // Any polarity other than Negative, including Any, prints "+" here, unlike
            // GetTICTitle, which has a separate "+/-" case.
            this.sb.Append(polarityString);

            // Scan type
            switch (selectedScanType)
            {
                // Each helper appends a segment that starts with a space and ends with a space,
                // ready for the folder name. A scan type not listed here appends nothing, so the
                // title becomes the polarity sign followed directly by the folder. For example, a
                // positive Scan filter with included ranges centered at 100.0 and 200.0 and
                // directory "C:\data\run1.d" gives "+ EIC (100.0, 200.0) Scan run1.d" when the m/z
                // format shows one decimal.
                case MSScanType.MultipleReaction:
                    this.AddTitleForMRM(filter);
                    break;
                // Both cases share one helper, which picks "Loss" or "Gain" from
                // filter.MSScanTypeFilter rather than from selectedScanType.
                case MSScanType.NeutralGain:
                case MSScanType.NeutralLoss:
                    this.AddTitleForNeutralGainLoss(filter);
                    break;
                case MSScanType.PrecursorIon:
                    this.AddTitleForPrecursorIonScan(filter);
                    break;
                case MSScanType.ProductIon:
                    this.AddTitleForProductIonScan(filter);
                    break;
                case MSScanType.Scan:
                    this.AddTitleForScan(filter);
                    break;
                case MSScanType.Sim:
                    this.AddTitleForSIM(filter);
                    break;
            }

            // Folder
            this.sb.Append(Path.GetFileName(dataDirectory));

            // Scan count
            if (scanCount == 0)
            {
                // Only an exact zero adds the marker; a negative count does not.
                this.sb.Append("   ***NO DATA POINTS***");
            }

            return this.sb.ToString();
        }

        /// <summary>
        /// Adds the title for the MRM data.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTitleForMRM(
            IPSetExtractChrom filter)
        {
            // CID energy, if needed, and transition
            IRange ceRange = filter.CollisionEnergy;
            // Both branches leave an open parenthesis. In the first, AddCollisionEnergyString
            // writes " CID@<mid> (". In the second, the label carries " (" itself.
            // AddTransitionString closes it with ") ". For example, a collision-energy range of 10
            // to 20 gives " MRM CID@15 (500.3 -> 200.1) ".
            if (ceRange != null && !ceRange.IsEmpty())
            {
                this.sb.Append(this.bgSubtracted ? " MRM-B" : " MRM");
                this.AddCollisionEnergyString(ceRange);
            }
            else
            {
                this.sb.Append(this.bgSubtracted ? " MRM-B (" : " MRM (");
            }

            this.AddTransitionString(filter);
        }

        /// <summary>
        /// Adds the title for the product ion scan.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTitleForProductIonScan(
            IPSetExtractChrom filter)
        {
            // CID, if needed, and precursor
            IRange ceRange = filter.CollisionEnergy;
            // Same open-parenthesis pattern as the MRM title. An empty or null collision-energy
            // range simply omits the CID part. The feature label is tried before the
            // background-subtracted one.
            if (ceRange != null && !ceRange.IsEmpty())
            {
                if (this.featureData)
                {
                    this.sb.Append(" ESM Product Ion");
                }
                else 
                {
                    this.sb.Append(this.bgSubtracted ? " EIC-B Product Ion" : " EIC Product Ion");
                }
                this.AddCollisionEnergyString(ceRange);
            }
            else if (this.featureData)
            {
                this.sb.Append(" ESM Product Ion (");
            }
            else
            {
                this.sb.Append(this.bgSubtracted ? " EIC-B Product Ion (" : " EIC Product Ion (");
            }

            this.AddTransitionString(filter);
        }

        /// <summary>
        /// Utility routine - Adds collision energy range to the title.
        /// </summary>
        /// <param name="ceRange">Collision energy range.</param>
        private void AddCollisionEnergyString(IRange ceRange)
        {
            this.sb.Append(" CID@");
            // Midpoint of the range, for example Start 10 and End 20 give 15. It is formatted with
            // CurrentCulture, whereas retention times use CurrentUICulture.
            double midPoint = 0.5 * (ceRange.Start + ceRange.End);
            this.sb.Append(NumericFormatUtils.ToString(midPoint, this.ceFormat, CultureInfo.CurrentCulture));
            // Opens the parenthesis that the caller's AddTransitionString later closes.
            this.sb.Append(" (");
        }

        /// <summary>
        /// Utility routine - Adds transition string to the title.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTransitionString(IPSetExtractChrom filter)
        {
            string transitionString = null;
            // Only the first m/z-of-interest range is shown. A null or empty list shows "**" on
            // the left side of the arrow.
            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                // With the flag set, the start and end are rounded to whole numbers with "F0" in
                // the current culture. For example, 499.6 and 500.4 print as "500-500".
                if (this.qraiData)
                {
                    transitionString = string.Format(
                        "{0}-{1}",
                        filter.MzOfInterestFilter[0].Start.ToString("F0"),
                        filter.MzOfInterestFilter[0].End.ToString("F0"));
                }
                else
                {
                    // Without the flag, the center is formatted. A range from exactly 0 up to at
                    // least 1e9 still prints "**" through FormatMzRangeCenter.
                    transitionString = FormatMzRangeCenter(filter.MzOfInterestFilter[0], this.mzFormat, CultureInfo.CurrentCulture);
                }
            }
            else
            {
                transitionString = "**";
            }

            // The result is "<m/z of interest> -> <included ions>) ", with the included list on
            // the right of the arrow.
            this.sb.Append(transitionString);
            this.sb.Append(" -> ");
            this.AddIncludedIons(filter);
            this.sb.Append(") ");
        }

        /// <summary>
        /// Adds the title for the precursor ion scan.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTitleForPrecursorIonScan(
            IPSetExtractChrom filter)
        {
            // Start
            this.sb.Append(this.bgSubtracted ? " EIC-B Precursor Ion (" : " EIC Precursor Ion (");

            // Precursor name
            this.AddIncludedIons(filter);

            // Transition
            this.sb.Append(" -> ");
            // The sides are reversed compared with MRM and product-ion titles: the included ions
            // go on the left of the arrow and the first m/z of interest goes on the right. The
            // QRAI flag is not consulted here.
            string precursorString = (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0) ?
                 FormatMzRangeCenter(filter.MzOfInterestFilter[0], this.mzFormat, CultureInfo.CurrentCulture) : "**";

            this.sb.Append(precursorString);

            // Finish
            this.sb.Append(") ");
        }

        /// <summary>
        /// Adds the title for the neutral gain or loss scan.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTitleForNeutralGainLoss(
            IPSetExtractChrom filter)
        {
            // Start
            this.sb.Append(this.bgSubtracted ? " EIC-B Neutral " : " EIC Neutral ");

            // The choice comes from the filter's own scan type, even when GetChromTitle was called
            // with a different selectedScanType.
            bool isLoss = (filter.MSScanTypeFilter == MSScanType.NeutralLoss);
            this.sb.Append(isLoss ? "Loss (" : "Gain (");

            // Precursor mass
            double precursorMass = 0;
            // A null IncludeMassRanges list is treated the same as an empty one. In that case
            // precursorMass stays 0 and "**" is shown.
            int incMzRangeCount = (filter.IncludeMassRanges != null) ? filter.IncludeMassRanges.Count : 0;
            if (incMzRangeCount == 0)
            {
                this.sb.Append("**");
            }
            else
            {
                // Only the first included range counts as the precursor. Its value is formatted
                // with CurrentUICulture, unlike the CurrentCulture used by AddIncludedIons.
                precursorMass = GetMzRangeCenter(filter.IncludeMassRanges[0]);
                this.sb.Append(NumericFormatUtils.ToString(
                    precursorMass,
                    this.mzFormat,
                    CultureInfo.CurrentUICulture));
            }

            // +- sign and neutral mass
            this.sb.Append(isLoss ? " -[" : " +[");

            // Zero is used as the "missing" value, so the product mass below is computed only when
            // both masses are known.
            double neutralMass = 0;
            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                neutralMass = GetMzRangeCenter(filter.MzOfInterestFilter[0]);
                this.sb.Append(NumericFormatUtils.ToString(
                    neutralMass,
                    this.mzFormat,
                    CultureInfo.CurrentUICulture));
            }
            else
            {
                this.sb.Append("**");
            }

            // Transition
            this.sb.Append("] -> ");
            // For example, a loss with precursor 300.0 and neutral 18.0 gives "(300.0 -[18.0] ->
            // 282.0) ", and a gain gives 318.0. A center that really equals 0 is also shown as
            // "**" after the arrow.
            if (neutralMass != 0 && precursorMass != 0)
            {
                // A loss subtracts the neutral mass from the precursor and a gain adds it; no
                // lower bound is applied, so a large loss can give a negative product.
                double productMass = isLoss ? (precursorMass - neutralMass) : (precursorMass + neutralMass);
                this.sb.Append(NumericFormatUtils.ToString(
                    productMass,
                    this.mzFormat,
                    CultureInfo.CurrentUICulture));
            }
            else
            {
                this.sb.Append("**");
            }

            // Finish
            this.sb.Append(") ");
        }

        /// <summary>
        /// Adds the title for the scan chromatogram.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTitleForScan(
            IPSetExtractChrom filter)
        {
            // Start
            if (this.featureData)
            {
                this.sb.Append(" ESM (");
            }
            else
            {
                this.sb.Append(this.bgSubtracted ? " EIC-B (" : " EIC (");
            }

            // Mass list
            this.AddIncludedIons(filter);
            // The included list sits inside the parentheses and the word "Scan" follows, for
            // example " EIC (100.0) Scan ".
            this.sb.Append(") Scan ");
        }

        /// <summary>
        /// Adds the title for the single-ion monitor chromatogram.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddTitleForSIM(
            IPSetExtractChrom filter)
        {
            // Start
            this.sb.Append(this.bgSubtracted ? " Selected Ion-B (" : " Selected Ion (");

            // Mass list
            this.AddIncludedIons(filter);
            // Produces " Selected Ion (<included list>) "; there is no feature-data variant.
            this.sb.Append(") ");
        }

        /// <summary>
        /// Utility method - Adds the included masses to the title.
        /// </summary>
        /// <param name="filter">Extract chrom filter.</param>
        private void AddIncludedIons(IPSetExtractChrom filter)
        {
            // A null list is treated as empty and prints "**", after which the method returns
            // before the loop.
            int incMzRangeCount = (filter.IncludeMassRanges != null) ? filter.IncludeMassRanges.Count : 0;
            if (incMzRangeCount == 0)
            {
                this.sb.Append("**");
                return;
            }

            int i = 0;
            foreach (IRange mzRange in filter.IncludeMassRanges)
            {
                string includedString = FormatMzRangeCenter(mzRange, this.mzFormat, CultureInfo.CurrentCulture);
                this.sb.Append(includedString);
                // The pre-increment counts items already written, so ", " goes only between
                // entries: three ranges give "a, b, c" with no trailing comma.
                if ((++i) < incMzRangeCount)
                {
                    this.sb.Append(", ");
                }
            }
        }

        /// <summary>
        /// Gets the title for the TIC data.
        /// </summary>
        /// <param name="scanType">Scan type.</param>
        /// <param name="polarity">Ion polarity.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <param name="scanCount">Scan count.</param>
        /// <returns>Plot title string.</returns>
        public string GetTICTitle(MSScanType scanType, IonPolarity polarity, string dataDirectory, int scanCount)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Polarity
            string polarityString = "";
            // Any polarity value not listed leaves the sign as an empty string, so the title then
            // starts with " TIC".
            switch (polarity)
            {
                case IonPolarity.Positive:
                    polarityString = "+";
                    break;
                case IonPolarity.Negative:
                    polarityString = "-";
                    break;
                case IonPolarity.Any:
                    polarityString = "+/-";
                    break;
            }

            // Scan type
            string scanTypeString = "";
            // MRM, SIM and Scan get fixed short names. Product ion, precursor ion and neutral loss
            // first try the enum's display string and fall back to GetScanTypeString if that
            // throws. NeutralGain and every other value, including combined values, go straight to
            // GetScanTypeString.
            if (MSScanType.MultipleReaction == scanType)
            {
                scanTypeString = "MRM";
            }
            else if (MSScanType.Sim == scanType)
            {
                scanTypeString = "SIM";
            }
            else if (MSScanType.Scan == scanType)
            {
                scanTypeString = "Scan";
            }
            else if (MSScanType.ProductIon == scanType || MSScanType.PrecursorIon == scanType || MSScanType.NeutralLoss == scanType)
            {
                try
                {
                    scanTypeString = BaseUtilities.GetEnumString(scanType, false);
                }
                catch (Exception)
                {
                    scanTypeString = GetScanTypeString(scanType);
                }
            }
            else
            {
                scanTypeString = GetScanTypeString(scanType);
            }

            this.sb.Append(polarityString);
            this.sb.Append(this.bgSubtracted ? " TIC-B " : " TIC ");
            this.sb.Append(scanTypeString);
            // Only MRM gets a placeholder transition, because no filter is available here. For
            // example, Negative, MRM with background subtraction and "C:\data\run1.d" give "-
            // TIC-B MRM (** -> **) run1.d".
            if (scanType == MSScanType.MultipleReaction)
            {
                this.sb.Append(" (** -> **) ");
            }
            else
            {
                this.sb.Append(" ");
            }

            // Folder
            this.sb.Append(Path.GetFileName(dataDirectory));

            // Scan count
            if (scanCount == 0)
            {
                this.sb.Append("   ***NO DATA POINTS***");
            }

            return this.sb.ToString();
        }

        /// <summary>
        /// Tries to get enum string associated to scan type.
        /// </summary>
        /// <param name="scanType">Scan type.</param>
        /// <returns>Matching string</returns>
        private static string GetScanTypeString(MSScanType scanType)
        {
            // The parsed array drives the output. Its first element is written with the enum's
            // default ToString name, and each later element is mapped by the switch below and
            // joined with " | ".
            MSScanType[] scanTypes = Enums.ParseScanTypes(scanType);
            if (scanTypes.Length > 0)
            {
                StringBuilder scanTypeBuilder = new StringBuilder(64);

                // Scan type
                scanTypeBuilder.Append(scanTypes[0]);
                for (int i = 1; i < scanTypes.Length; i++)
                {
                    scanTypeBuilder.Append(" | ");
                    switch (scanTypes[i])
                    {
                        case MSScanType.MultipleReaction:
                            scanTypeBuilder.Append("MRM");
                            break;
                        case MSScanType.Sim:
                            scanTypeBuilder.Append("SIM");
                            break;
                        case MSScanType.Scan:
                            scanTypeBuilder.Append("Scan");
                            break;
                        case MSScanType.ProductIon:
                            scanTypeBuilder.Append("Product Ion");
                            break;
                        case MSScanType.PrecursorIon:
                            scanTypeBuilder.Append("Precursor Ion");
                            break;
                        case MSScanType.NeutralGain:
                            scanTypeBuilder.Append("Neutral Gain");
                            break;
                        case MSScanType.NeutralLoss:
                            scanTypeBuilder.Append("Neutral Loss");
                            break;
                        default:
                            // Types without a fixed name use the shared enum display helper; an
                            // exception from it is not caught here, unlike in GetTICTitle.
                            scanTypeBuilder.Append(BaseUtilities.GetEnumString(scanTypes[i], false));
                            break;
                    }
                }

                return scanTypeBuilder.ToString();
            }

            // With an empty parse result the TIC title holds no type name, only " TIC " followed
            // by a space and the folder.
            return string.Empty;
        }

        /// <summary>
        /// Gets the title for the signal intensity chart data.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="signalName">Signal name.</param>
        /// <param name="signalDescription">Signal description.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <returns>Plot title string.</returns>
        public string GetSignalTitle(
            string deviceName,
            string signalName,
            string signalDescription,
            string dataDirectory)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Device, channel, description, folder
            this.sb.Append(deviceName);
            // The layout is "<device> - <signal>:<description> <folder>", with no polarity,
            // scan-count check or no-data marker. A null argument appends nothing and leaves the
            // separators in place.
            this.sb.Append(" - ");
            this.sb.Append(signalName);
            this.sb.Append(":");
            this.sb.Append(signalDescription);
            this.sb.Append(" ");
            this.sb.Append(Path.GetFileName(dataDirectory));

            return this.sb.ToString();
        }

        /// <summary>
        /// Gets the title for the empirical wavelength channel intensity chart data.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="signalName">Signal name.</param>
        /// <param name="signalRange">Signal wavelength range.</param>
        /// <param name="referenceRange">Reference wavelength range.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <returns>Plot title string.</returns>
        public string GetEWCTitle(
            string deviceName,
            string signalName,
            DoubleRange signalRange, 
            DoubleRange referenceRange,
            string dataDirectory)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Device, channel, signal range, folder
            this.sb.Append(deviceName);
            this.sb.Append(" - ");
            this.sb.Append(signalName);
            this.sb.Append(":Sig=");
            // Center and width go through StringBuilder's default double formatting rather than
            // the numeric formats. For example, a center of 254 and a width of 4 give "DAD -
            // A:Sig=254,4 run1.d".
            this.sb.Append(signalRange.Center);
            this.sb.Append(",");
            this.sb.Append(signalRange.Width);
            this.sb.Append(" ");

            this.sb.Append(Path.GetFileName(dataDirectory));

            return this.sb.ToString();
        }

        /// <summary>
        /// Gets the title for the spectrum data.
        /// </summary>
        /// <param name="contributingRtRanges">Contributing ranges.</param>
        /// <param name="filter">Extract spectrum filter.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <param name="scanStep">Nominal scan step.</param>
        /// <returns>Plot title string.</returns>
        public string GetSpectrumTitle(
            List<DoubleRange> contributingRtRanges,
            IPSetExtractSpectrum filter, 
            string dataDirectory,
            double scanStep)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Scan range, if any
            IRange scanRange = (filter.ScanRange != null && filter.ScanRange.Count > 0) ?
                filter.ScanRange[0] : (IRange)null;
            
            // Polarity
            string polarityString = (filter.IonPolarityFilter == IonPolarity.Negative) ? "-" : "+";
            this.sb.Append(polarityString);

            // The count starts at 0 and is replaced by the step-based AddScanRangeToTitle, which
            // is chosen because scanStep is a double. An unlisted scan type leaves it at 0 and so
            // adds the no-data marker. Callers choose between the two public overloads the same
            // way: a double selects this one and an int selects the count overload.
            int scanCount = 0;
            // Each branch writes a label, then the "(<times> min, <n> scans) " group. MRM and
            // product ion add "(<m/z> -> **) ", precursor ion adds "(** -> <m/z>) ", SIM adds
            // "(<m/z>) ", and neutral gain or loss add "NG " or "NL ".
            switch (filter.MSScanTypeFilter)
            {
                case MSScanType.MultipleReaction:
                    this.sb.Append(this.bgSubtracted ? " MRM-B " : " MRM ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    this.sb.Append("(");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(" -> **) ");
                    break;
                case MSScanType.NeutralGain:
                    this.sb.Append(this.bgSubtracted ? " Neutral Gain-B " : " Neutral Gain ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    this.sb.Append("NG ");
                    break;
                case MSScanType.NeutralLoss:
                    this.sb.Append(this.bgSubtracted ? " Neutral Loss-B " : " Neutral Loss ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    this.sb.Append("NL ");
                    break;
                case MSScanType.PrecursorIon:
                    this.sb.Append(this.bgSubtracted ? " Precursor Ion-B " : " Precursor Ion ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    this.sb.Append("(** -> ");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(") ");
                    break;
                case MSScanType.ProductIon:
                    if (this.featureData)
                    {
                        this.sb.Append(" SM Product Ion ");
                    }
                    else
                    {
                        this.sb.Append(this.bgSubtracted ? " Product Ion-B " : " Product Ion ");
                    }
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    this.sb.Append("(");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(" -> **) ");
                    break;
                case MSScanType.Scan:
                    if (this.featureData)
                    {
                        this.sb.Append(" SM Scan ");
                    }
                    else
                    {
                        this.sb.Append(this.bgSubtracted ? " Scan-B " : " Scan ");
                    }
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    break;
                case MSScanType.Sim:
                    this.sb.Append(this.bgSubtracted ? " SIM-B " : " SIM ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanStep);
                    this.sb.Append("(");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(") ");
                    break;
            }

            // Folder
            this.sb.Append(Path.GetFileName(dataDirectory));

            // Scan count
            if (scanCount == 0)
            {
                this.sb.Append("   ***NO DATA POINTS***");
            }

            return this.sb.ToString();
        }

        /// <summary>
        /// Gets the title for the mass spec data.
        /// </summary>
        /// <param name="contributingRtRanges">Contributing ranges.</param>
        /// <param name="filter">Extract spectrum filter.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <param name="scanCount">Scan count.</param>
        /// <returns>Plot title string.</returns>
        public string GetSpectrumTitle(
            List<DoubleRange> contributingRtRanges, 
            IPSetExtractSpectrum filter, 
            string dataDirectory,
            int scanCount)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Scan range, if any
            IRange scanRange = (filter.ScanRange != null && filter.ScanRange.Count > 0) ?
                filter.ScanRange[0] : (IRange)null;

            // Polarity
            string polarityString = (filter.IonPolarityFilter == IonPolarity.Negative) ? "-" : "+";
            this.sb.Append(polarityString);

            // Differs from the step overload in three ways. The given count is echoed by the int
            // overload of AddScanRangeToTitle rather than computed. Product-ion and Scan titles
            // add the collision energy whenever the range is non-null, with no IsEmpty check.
            // Deconvoluted scans take their own branch.
            switch (filter.MSScanTypeFilter)
            {
                case MSScanType.MultipleReaction:
                    this.sb.Append(this.bgSubtracted ? " MRM-B " : " MRM ");
                    // The int argument binds to the continuous overload, which returns the same
                    // count unless neither times nor a scan range exist, in which case it returns
                    // 0.
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    this.sb.Append("(");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(" -> **) ");
                    break;
                case MSScanType.NeutralGain:
                    this.sb.Append(this.bgSubtracted ? " Neutral Gain-B " : " Neutral Gain ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    this.sb.Append("NG ");
                    break;
                case MSScanType.NeutralLoss:
                    this.sb.Append(this.bgSubtracted ? " Neutral Loss-B " : " Neutral Loss ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    this.sb.Append("NL ");
                    break;
                case MSScanType.PrecursorIon:
                    this.sb.Append(this.bgSubtracted ? " Precursor Ion-B " : " Precursor Ion ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    this.sb.Append("(** -> ");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(") ");
                    break;
                case MSScanType.ProductIon:
                    if (this.featureData)
                    {
                        this.sb.Append(" SM Product Ion ");
                    }
                    else
                    {
                        this.sb.Append(this.bgSubtracted ? " Product Ion-B " : " Product Ion ");
                    }
                    // A CID part is added for any non-null collision-energy range; an empty range
                    // still prints its midpoint, unlike the chromatogram helpers.
                    IRange ceRange = filter.CollisionEnergy;
                    if (ceRange != null)
                    {
                        this.AddCollisionEnergyString(ceRange);
                    }
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    this.sb.Append("(");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(" -> **) ");
                    break;
                case MSScanType.Scan:
                    if (filter.SpectrumType != SpecType.Deconvoluted)
                    {
                        if (this.featureData)
                        {
                            this.sb.Append(" SM Scan ");
                        }
                        else
                        {
                            this.sb.Append(this.bgSubtracted ? " Scan-B " : " Scan ");
                        }
                        IRange ceRange2 = filter.CollisionEnergy;
                        if (ceRange2 != null)
                        {
                            this.AddCollisionEnergyString(ceRange2);
                        }
                        scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    }
                    else
                    {
                        // Deconvoluted spectra force the count to 1, so the no-data marker never
                        // appears, whatever count the caller passed.
                        scanCount = 1;
                        if (this.featureData)
                        {
                            this.sb.Append(" SM Deconvoluted Scan ");
                        }
                        else
                        {
                            this.sb.Append(" Deconvoluted Scan");
                        }
                        // Only the start of the scan range is shown, followed by " min) ";
                        // contributing ranges are not used in this branch.
                        if (scanRange != null)
                        {
                            this.sb.Append(" (");
                            this.sb.Append(NumericFormatUtils.ToString(
                                scanRange.Start,
                                this.rtFormat, 
                                CultureInfo.CurrentUICulture));
                            this.sb.Append(" min) ");
                        }
                    }
                    break;
                case MSScanType.Sim:
                    this.sb.Append(this.bgSubtracted ? " SIM-B " : " SIM ");
                    scanCount = this.AddScanRangeToTitle(contributingRtRanges, scanRange, scanCount);
                    this.sb.Append("(");
                    this.AddMzOfInterest(filter);
                    this.sb.Append(") ");
                    break;
            }

            // Folder
            this.sb.Append(Path.GetFileName(dataDirectory));

            // Scan count
            if (scanCount == 0)
            {
                this.sb.Append("   ***NO DATA POINTS***");
            }

            return this.sb.ToString();
        }

        /// <summary>
        /// Adds mass of interest to the title.
        /// </summary>
        /// <param name="filter">Filter.</param>
        private void AddMzOfInterest(
            IPSetExtractSpectrum filter)
        {
            string mzOfInterestString = null;

            // Only the first m/z-of-interest range is used, with the same QRAI and center rules as
            // AddTransitionString.
            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                if (this.qraiData)
                {
                    mzOfInterestString = string.Format(
                        "{0}-{1}",
                        filter.MzOfInterestFilter[0].Start.ToString("F0"),
                        filter.MzOfInterestFilter[0].End.ToString("F0"));
                }
                else
                {
                    mzOfInterestString = FormatMzRangeCenter(filter.MzOfInterestFilter[0], this.mzFormat, CultureInfo.CurrentCulture);
                }
            }

            // Covers both a null and an empty list, which leave the string null; "**" then stands
            // in for the absent value.
            if (mzOfInterestString == null)
            {
                mzOfInterestString = "**";
            }

            this.sb.Append(mzOfInterestString);
        }

        /// <summary>
        /// Adds the scan range to the title (discontinuous).
        /// </summary>
        /// <param name="contributingRtRanges">Contributing rt ranges.</param>
        /// <param name="scanRange">Scan range.</param>
        /// <param name="scanStep">Scan step.</param>
        /// <returns>Scan count.</returns>
        private int AddScanRangeToTitle(
            List<DoubleRange> contributingRtRanges, 
            IRange scanRange,
            double scanStep)
        {
            // Contributing ranges take precedence whenever the list is non-null, even if it is
            // empty. A scan range is used only when the list is null and the step is positive.
            // Otherwise "???) " is written and 0 is returned.
            int scanCount = 0;
            this.sb.Append("(");
            if (contributingRtRanges != null)
            {
                int i = 0;
                foreach (DoubleRange rtRange in contributingRtRanges)
                {
                    ++i;
                    // Each range counts 1 + floor((max - min) / step) scans. With a step of 0.25,
                    // ranges 1.0 to 2.0 and 3.0 to 3.5 give 5 + 3 = 8, written as "(1.00-2.00,
                    // 3.00-3.50 min, 8 scans) " under a two-decimal format. An empty list writes
                    // "( min, 0 scans) " and returns 0.
                    scanCount += 1 + (int)Math.Floor((rtRange.Max - rtRange.Min) / scanStep);
                    this.sb.Append(NumericFormatUtils.ToString(
                        rtRange.Min,
                        this.rtFormat, 
                        CultureInfo.CurrentUICulture));
                    this.sb.Append("-");
                    this.sb.Append(NumericFormatUtils.ToString(
                        rtRange.Max,
                        this.rtFormat, 
                        CultureInfo.CurrentUICulture));
                    // The counter is compared with the list size so that ", " separates ranges and
                    // never follows the last one.
                    if (i != contributingRtRanges.Count)
                    {
                        this.sb.Append(", ");
                    }
                }

                this.sb.Append(" min, ");
                this.sb.Append(scanCount);
                this.sb.Append(" scans) ");
            }
            else if (scanRange != null && scanStep > 0)
            {
                // Same formula on the single scan range; for example, 2.0 to 3.0 with a step of
                // 0.5 gives 1 + 2 = 3 scans.
                scanCount = 1 + (int)Math.Floor((scanRange.End - scanRange.Start) / scanStep);
                this.sb.Append(NumericFormatUtils.ToString(
                    scanRange.Start,
                    this.rtFormat, 
                    CultureInfo.CurrentUICulture));
                this.sb.Append("-");
                this.sb.Append(NumericFormatUtils.ToString(
                    scanRange.End,
                    this.rtFormat, 
                    CultureInfo.CurrentUICulture));
                this.sb.Append(" min, ");
                this.sb.Append(scanCount);
                this.sb.Append(" scans) ");
            }
            else
            {
                // Zero here makes the caller append the no-data marker.
                scanCount = 0;
                this.sb.Append("???) ");
            }

            return scanCount;
        }

        /// <summary>
        /// Adds the scan range to the title (single continuous).
        /// </summary>
        /// <param name="contributingRtRanges">Contributing rt ranges.</param>
        /// <param name="scanRange">Scan range.</param>
        /// <param name="scanCount">Scan count.</param>
        /// <returns>Scan count.</returns>
        private int AddScanRangeToTitle(
            List<DoubleRange> contributingRtRanges, 
            IRange scanRange,
            int scanCount)
        {
            // Writes the same text as the step overload but reports the caller's count unchanged.
            // The list still wins over the scan range, and only the fallback branch resets the
            // count to 0.
            this.sb.Append("(");
            if (contributingRtRanges != null)
            {
                int i = 0;
                foreach (DoubleRange rtRange in contributingRtRanges)
                {
                    ++i;
                    this.sb.Append(NumericFormatUtils.ToString(
                        rtRange.Min,
                        this.rtFormat, 
                        CultureInfo.CurrentUICulture));
                    this.sb.Append("-");
                    this.sb.Append(NumericFormatUtils.ToString(
                        rtRange.Max,
                        this.rtFormat, 
                        CultureInfo.CurrentUICulture));
                    if (i != contributingRtRanges.Count)
                    {
                        this.sb.Append(", ");
                    }
                }

                this.sb.Append(" min, ");
                this.sb.Append(scanCount);
                this.sb.Append(" scans) ");
            }
            else if (scanRange != null)
            {
                this.sb.Append(NumericFormatUtils.ToString(
                    scanRange.Start,
                    this.rtFormat, 
                    CultureInfo.CurrentUICulture));
                this.sb.Append("-");
                this.sb.Append(NumericFormatUtils.ToString(
                    scanRange.End,
                    this.rtFormat, 
                    CultureInfo.CurrentUICulture));
                this.sb.Append(" min, ");
                this.sb.Append(scanCount);
                this.sb.Append(" scans) ");
            }
            else
            {
                // The fallback returns 0 even when a positive count was passed in, so a title with
                // no times always shows the no-data marker.
                scanCount = 0;
                this.sb.Append("???) ");
            }

            return scanCount;
        }

        /// <summary>
        /// Gets the title for the UV spectral data.
        /// </summary>
        /// <param name="contributingRtRanges">Contributing rt ranges.</param>
        /// <param name="filter">Extract spectrum filter.</param>
        /// <param name="dataDirectory">Directory with the data.</param>
        /// <param name="noDataPoints">True if there are no data points.</param>
        /// <returns>Plot title string.</returns>
        public string GetUVSpectrumTitle(
            List<DoubleRange> contributingRtRanges,
            IPSetExtractSpectrum filter, 
            string dataDirectory,
            bool noDataPoints)
        {
            // Cleanup
            this.sb.Remove(0, this.sb.Length);

            // Scan range, if any
            IRange scanRange = (filter.ScanRange != null && filter.ScanRange.Count > 0) ?
                filter.ScanRange[0] : (IRange)null;

            // Has no polarity, scan type or scan count. Times come from the contributing ranges if
            // the list is non-null, otherwise from the scan range. With neither, the group is just
            // "UV ( min) ", with no "???" marker.
            this.sb.Append("UV (");
            if (contributingRtRanges != null)
            {
                int i = 0;
                foreach (DoubleRange rtRange in contributingRtRanges)
                {
                    ++i;
                    this.sb.Append(NumericFormatUtils.ToString(
                        rtRange.Min,
                        this.rtFormat, 
                        CultureInfo.CurrentUICulture));
                    this.sb.Append("-");
                    this.sb.Append(NumericFormatUtils.ToString(
                        rtRange.Max,
                        this.rtFormat, 
                        CultureInfo.CurrentUICulture));
                    if (i != contributingRtRanges.Count)
                    {
                        this.sb.Append(", ");
                    }
                }
            }
            else if (scanRange != null)
            {
                this.sb.Append(NumericFormatUtils.ToString(
                    scanRange.Start,
                    this.rtFormat, 
                    CultureInfo.CurrentUICulture));
                this.sb.Append("-");
                this.sb.Append(NumericFormatUtils.ToString(
                    scanRange.End,
                    this.rtFormat, 
                    CultureInfo.CurrentUICulture));
            }
            this.sb.Append(" min) ");

            // Folder
            this.sb.Append(Path.GetFileName(dataDirectory));

            // The no-data marker depends only on this flag, not on the ranges written above.
            if(noDataPoints) 
            {
                this.sb.Append("   ***NO DATA POINTS***");
            }

            return this.sb.ToString();
        }

        /// <summary>
        /// Utility routine - gets a center from a mz range.
        /// </summary>
        /// <param name="range">m/z range.</param>
        /// <returns>m/z center.</returns>
        private static double GetMzRangeCenter(IRange range)
        {
            // The checks run in order and the first interface the range implements wins. An
            // asymmetric or centered range reports its own Center. A min-max range, or any other
            // IRange, uses the midpoint, for example 100 to 101 gives 100.5. A null range fails
            // every cast and throws at the final fallback.
            IAsymmetricRange asym = range as IAsymmetricRange;
            if (asym != null)
            {
                return asym.Center;
            }

            IMinMaxRange minMax = range as IMinMaxRange;
            if (minMax != null)
            {
                return (range.Start + range.End) * 0.5;
            }

            ICenterWidthPctRange centerWidthPct = range as ICenterWidthPctRange;
            if (centerWidthPct != null)
            {
                return centerWidthPct.Center;
            }

            ICenterWidthPpmRange centerWidthPpm = range as ICenterWidthPpmRange;
            if (centerWidthPpm != null)
            {
                return centerWidthPpm.Center;
            }

            ICenterWidthRange centerWidth = range as ICenterWidthRange;
            if (centerWidth != null)
            {
                return centerWidth.Center;
            }

            return (range.Start + range.End) * 0.5;
        }

        /// <summary>
        /// Utility routine - formats the center of a mz range.
        /// </summary>
        /// <param name="range">m/z range.</param>
        /// <param name="format">Numeric format.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Formatted m/z center.</returns>
        private static string FormatMzRangeCenter(
            IRange range,
            INumericCustomFormat format,
            CultureInfo culture)
        {
            // A range starting at exactly 0.0 and ending at or above 1e9 is printed as "**", the
            // same placeholder used for an absent value, instead of a huge center.
            if (range.Start == 0.0 && range.End >= 1.0e9)
            {
                return "**";
            }

            // Every other range is reduced to one center value and formatted with the given format
            // and culture.
            double mzCenter = GetMzRangeCenter(range);
            return NumericFormatUtils.ToString(mzCenter, format, culture);
        }
    }

    /// <summary>
    /// A progress event data class.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The values are fixed at construction and exposed read-only. Nothing checks Current
        /// against UpperBound or rejects a null message, so handlers receive exactly what the
        /// sender passed.
        /// </summary>
        private int m_upperBound;
        private int m_current;

        private string m_message;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="upperBound">The upper bound.</param>
        /// <param name="current">The current.</param>
        /// <param name="message">The message.</param>
        public ProgressEventArgs(int upperBound, int current, string message)
        {
            this.m_upperBound = upperBound;
            this.m_current = current;

            this.m_message = message;
        }

        /// <summary>
        /// Gets the upper bound.
        /// </summary>
        /// <value>The upper bound.</value>
        public int UpperBound
        {
            get
            {
                return this.m_upperBound;
            }
        }

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public int Current
        {
            get
            {
                return this.m_current;
            }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                return this.m_message;
            }
        }
    }
}
