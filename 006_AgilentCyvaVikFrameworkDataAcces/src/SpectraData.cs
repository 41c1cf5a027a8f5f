namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;

    /// <summary>
    /// Class represents hibernate domain object of type SpectraData.
    /// </summary>
    public sealed class SpectraData : ISpectraData
    {
        /// <summary>
        /// Gets or sets the spectrum data in the object.
        /// </summary>
        /// <value>The data.</value>
        public IEnumerable<ISpectrumData> Data { get; set; }

        /// <summary>
        /// Gets or sets the description of group of spectra.
        /// </summary>
        /// <value>The spectra description.</value>
        public string SpectraDescription { get; set; }

        /// <summary>
        /// Gets or sets the name of group of spectra.
        /// </summary>
        /// <value>The spectra name.</value>
        public string SpectraName { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Cloned object which does not refer to the current one.</returns>
        public ISpectraData Clone()
        {
            // Each spectrum is cloned, so the copy does not share spectrum objects with this
            // instance; a null Data throws here.
            var cloned = new SpectraData { SpectraDescription = this.SpectraDescription, SpectraName = this.SpectraName };
            var data = this.Data.Select(spectrum => spectrum.Clone()).ToList();
            cloned.Data = data;
            return cloned;
        }

        /// <summary>
        /// Counts the data points.
        /// </summary>
        /// <returns>Number of points all spectras contain.</returns>
        public int CountDataPoints()
        {
            var pointCount = 0;

            if (this.Data != null)
            {
                // Sums the Y counts of all spectra. Example: three spectra of 100 points give 300.
                // A spectrum with null Data throws.
                pointCount = this.Data.Aggregate(pointCount, (current, spectrumData) => current + spectrumData.Data.YValues.Length);
            }

            return pointCount;
        }

        /// <summary>
        /// Gets closest spectrumData for a given datatime.
        /// </summary>
        /// <param name="time">The given time.</param>
        /// <returns>SpectrumData object which fitst to the given data.</returns>
        public ISpectrumData GetSpectrum(double time)
        {
            ISpectrumData closestSpectrum = null;

            if (this.Data == null)
            {
                return null;
            }

            // Spectra without a time are skipped. If none has a time, null is returned.
            double minDiff = double.MaxValue;

            foreach (var spectrum in this.Data)
            {
                if (!spectrum.Time.HasValue)
                {
                    continue;
                }

                var diff = System.Math.Abs(spectrum.Time.Value - time);
                // Strict less-than keeps the first spectrum on ties, so of two equally distant
                // spectra the earlier one in the sequence wins.
                if (diff < minDiff)
                {
                    minDiff = diff;
                    closestSpectrum = spectrum;
                }
            }

            return closestSpectrum;
        }

        /// <summary>
        /// Gets the spectrum given a user defined Time unit.
        /// </summary>
        /// <param name="time">The given time.</param>
        /// <param name="timeUnit">Unit of the given time parameter.</param>
        /// <returns>
        /// SpectrumData object which fitst to the given data.
        /// </returns>
        public ISpectrumData GetSpectrum(double time, TimeUnit timeUnit)
        {
            if (this.Data == null || !this.Data.Any())
            {
                return null;
            }

            // The time of the first spectrum is taken as the unit for the whole set before the
            // lookup.
            var timeUnit2 = this.Data.ElementAt(0).TimeUnit;
            var targetTime = TimeConverter.ConvertValue(time, timeUnit, timeUnit2);

            return this.GetSpectrum(targetTime);
        }

        /// <summary>
        /// Gets the extracted spectrum.
        /// </summary>
        /// <param name="spectrumExtractionParameters">The spectrum extraction parameters.</param>
        /// <returns>SpectrumData object which fitst to the given data.</returns>
        public ISpectrumData GetSpectrum(SpectrumExtractionParameters spectrumExtractionParameters)
        {
            if (this.Data == null || !this.Data.Any() || spectrumExtractionParameters == null)
            {
                return null;
            }

            ISpectrumData extractedSpectrum;
            var targetUnit = this.Data.ElementAt(0).TimeUnit;
            var extractionStart = TimeConverter.ConvertValue(spectrumExtractionParameters.MinExtractionTime, spectrumExtractionParameters.TimeUnit, targetUnit);
            var extractionEnd = TimeConverter.ConvertValue(spectrumExtractionParameters.MaxExtractionTime, spectrumExtractionParameters.TimeUnit, targetUnit);
            // A zero-width range selects the single nearest spectrum; any other range averages
            // every spectrum whose time lies inside it.
            if (System.Math.Abs(extractionStart - extractionEnd) <= 0)
            {
                // single spectrum
                extractedSpectrum = this.GetSpectrum(extractionEnd);
            }
            else
            {
                // multiple spectra to average
                var spectra = this.GetSpectraInRange(extractionStart, extractionEnd);
                // Null when the range holds no spectra or their data are inconsistent; background
                // correction is then skipped.
                extractedSpectrum = CalculateAverageSpectrum(spectra);
            }

            if (extractedSpectrum != null && spectrumExtractionParameters.BackgroundTimeRanges != null && spectrumExtractionParameters.BackgroundTimeRanges.Any())
            {
                // The parameters object is changed in place: its background ranges and source type
                // may be rewritten.
                return GetCorrectedSpectrum(spectrumExtractionParameters, targetUnit, extractedSpectrum);
            }

            return extractedSpectrum;
        }

        /// <summary>
        /// Shifts the specified data along the x axis by the specified amount.
        /// </summary>
        /// <param name="delta">The delta value used for shifting.</param>
        public void Shift(double delta)
        {
            if (this.Data == null || !this.Data.Any())
            {
                return;
            }

            foreach (var sData in this.Data)
            {
                ((IShiftableData)sData).Shift(delta);
            }
        }

        /// <summary>
        /// Shift operation for SpectraData.
        /// </summary>
        /// <param name="delta">The amount the data should be shifted.</param>
        /// <param name="timeUnit">Unit of the amount parameter.</param>
        public void Shift(double delta, TimeUnit timeUnit)
        {
            if (this.Data == null || !this.Data.Any())
            {
                return;
            }

            foreach (ISpectrumData sData in this.Data)
            {
                ((IShiftableData)sData).Shift(delta, timeUnit);
            }
        }

        /// <summary>
        /// Averages Y values point by point over spectra with consistent data. Returns null for a
        /// null or empty input, or when any data set is inconsistent with the first. The result
        /// takes the X layout and units of the first spectrum and has no time.
        /// </summary>
        internal static ISpectrumData CalculateAverageSpectrum(IEnumerable<ISpectrumData> spectra)
        {
            if (spectra == null)
            {
                return null;
            }

            var spectraList = spectra.ToList();

            if (!spectraList.Any())
            {
                return null;
            }

            var dataList = spectraList.Select(spectrum => spectrum.Data).ToList();
            var referenceData = spectraList.First().Data;
            // Every data set is checked against the first, so the index loop below can read the
            // same positions from each array.
            bool dataInconsistent = dataList.Any(data => !DataOperations.AreConsistent(data, referenceData));

            if (dataInconsistent)
            {
                return null;
            }

            int numberOfYValues = dataList.First().YValues.Count();
            var averagedYValues = new double[numberOfYValues];

            for (int i = 0; i < numberOfYValues; i++)
            {
                // A copy of the loop variable is captured in the lambda.
                int currentIndex = i;
                // Example: Y values 1, 2 and 6 at one index average to 3.
                averagedYValues[currentIndex] = dataList.Average(d => d.YValues[currentIndex]);
            }

            IData averagedData;
            var reference = referenceData as IEquidistantData;
            if (reference != null)
            {
                // Equidistant input keeps XMin and XStep, so the result stays equidistant.
                averagedData = new EquidistantData(averagedYValues, reference.XMin, reference.XStep);
            }
            else
            {
                averagedData = new Data(referenceData.XValues, averagedYValues);
            }

            var firstItem = spectraList.First();

            var spectrum = new SpectrumData(averagedData, firstItem.XUnit, firstItem.YUnit);

            return spectrum;
        }

        /// <summary>
        /// Subtracts a background spectrum from the extracted spectrum. Only the first background
        /// time range is used. On failure the source type is set to MissingSpectra and the
        /// uncorrected spectrum is returned.
        /// </summary>
        private SpectrumData GetCorrectedSpectrum(SpectrumExtractionParameters spectrumExtractionParameters, TimeUnit targetUnit, ISpectrumData extractedSpectrum)
        {
            ISpectrumData backgroundSpectrum;
            double correctionStart = TimeConverter.ConvertValue(spectrumExtractionParameters.BackgroundTimeRanges.ElementAt(0).BeginTime, spectrumExtractionParameters.TimeUnit, targetUnit);
            double correctionEnd = TimeConverter.ConvertValue(spectrumExtractionParameters.BackgroundTimeRanges.ElementAt(0).EndTime, spectrumExtractionParameters.TimeUnit, targetUnit);
            double? backgroundSpectrumTime = null;
            double? backgroundSpectrumTime2 = null;
            if (System.Math.Abs(correctionStart - correctionEnd) <= 0)
            {
                // single correction spectrum
                backgroundSpectrum = this.GetSpectrum(correctionEnd);
                if (backgroundSpectrum == null)
                {
                    spectrumExtractionParameters.BackgroundSourceType = BackgroundSourceType.MissingSpectra;
                    // When the extracted spectrum is not a SpectrumData this returns null.
                    return extractedSpectrum as SpectrumData;
                }

                backgroundSpectrumTime = backgroundSpectrum.Time;
                backgroundSpectrumTime2 = backgroundSpectrum.Time;
            }
            else
            {
                IEnumerable<ISpectrumData> correctionSpectra;

                // Differing source types for correction range...
                if (spectrumExtractionParameters.BackgroundSourceType != BackgroundSourceType.PeakStartAndEnd)
                {
                    correctionSpectra = this.GetSpectraInRange(correctionStart, correctionEnd).ToList();
                }
                else
                {
                    // SourceType = PeakStart and End but Time ranges should contain only one valid range.
                    // Build an extra list for background calculation, that contains the original peak start and end.
                    correctionSpectra = new List<ISpectrumData> { this.GetSpectrum(correctionStart), this.GetSpectrum(correctionEnd) };
                }

                // multiple spectra to average
                backgroundSpectrum = CalculateAverageSpectrum(correctionSpectra);
                if (backgroundSpectrum == null)
                {
                    spectrumExtractionParameters.BackgroundSourceType = BackgroundSourceType.MissingSpectra;
                    return extractedSpectrum as SpectrumData;
                }

                // The stored range runs from the first to the last spectrum actually used, which
                // can be narrower than the range asked for.
                backgroundSpectrumTime = correctionSpectra.First().Time;
                backgroundSpectrumTime2 = correctionSpectra.Last().Time;
            }

            if (backgroundSpectrumTime.HasValue && backgroundSpectrumTime2.HasValue)
            {
                // The background range is replaced by the times actually used, converted back to
                // the parameters' unit.
                spectrumExtractionParameters.BackgroundTimeRanges = new List<TimeRange> { new TimeRange(TimeConverter.ConvertValue(backgroundSpectrumTime.Value, targetUnit, spectrumExtractionParameters.TimeUnit), TimeConverter.ConvertValue(backgroundSpectrumTime2.Value, targetUnit, spectrumExtractionParameters.TimeUnit)) };
            }

            return extractedSpectrum.Time.HasValue
                ? new SpectrumData(DataOperations.Sub(extractedSpectrum.Data, backgroundSpectrum.Data), extractedSpectrum.XUnit, extractedSpectrum.YUnit, TimeConverter.ConvertValue(extractedSpectrum.Time.Value, targetUnit, extractedSpectrum.TimeUnit)) { TimeUnit = extractedSpectrum.TimeUnit }
                : new SpectrumData(DataOperations.Sub(extractedSpectrum.Data, backgroundSpectrum.Data), extractedSpectrum.XUnit, extractedSpectrum.YUnit, null) { TimeUnit = extractedSpectrum.TimeUnit };
        }

        private IEnumerable<ISpectrumData> GetSpectraInRange(double startTime, double endTime)
        {
            // Spectra without a time compare as false and are never selected. Both ends of the
            // range are included.
            return this.Data.Where(spectrum => spectrum.Time >= startTime && spectrum.Time <= endTime).ToList();
        }
    }
}
