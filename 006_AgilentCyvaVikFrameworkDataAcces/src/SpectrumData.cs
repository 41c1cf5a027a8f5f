using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;

    /// <summary>
    /// Class represents hibernate domain object of type SpectrumData, used for  the member Data of type IData.
    /// </summary>
    public sealed class SpectrumData : ISpectrumData
    {
        /// <summary>
        /// Represents the initial value of a shifted time value (in Description), needed to determine the correct amount of shifting.
        /// Necessary in case of correcting expression types. It has the same function than originalTime but for background spectrum.
        /// </summary>
        private double? originalBackgroundSubtractTime;

        /// <summary>
        /// Represents the initial value of the Time value, needed in case of shifting to determine the correct amount of shifting
        /// in relation to the first shift.
        /// </summary>
        private readonly double? originalTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpectrumData"/> class.
        /// </summary>
        /// <param name="data"> data </param>
        /// <param name="xunit"> Carries units of IData.XValues</param>
        /// <param name="yunit">Carries units of IData.YValues</param>
        /// <param name="time"> Carries ToF of this spectrum</param>
        public SpectrumData(IData data, XUnit xunit, string yunit, double? time = null)
        {
            this.Data = data;
            this.XUnit = xunit;
            this.YUnit = yunit;
            this.Time = time;
            this.originalTime = time;
        }

        /// <summary>
        /// Gets Y-values of spectrum.
        /// </summary>
        /// <value>The data.</value>
        public IData Data { get; private set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the spectrum expression.
        /// </summary>
        /// <value>The type of expr.</value>
        public SpectrumExpr ExprType { get; set; }

        /// <summary>
        /// Gets or sets the ms acquisition details.
        /// </summary>
        /// <value>The ms acquisition details.</value>
        public IMsAcquisitionDetails MsAcquisitionDetails { get; set; }

        /// <summary>
        /// Gets or sets name of spectrum.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets Time of spectrum.
        /// </summary>
        /// <value>The time.</value>
        public double? Time { get; private set; }

        /// <summary>
        /// Gets or sets the TimeUnit.
        /// </summary>
        /// <value>The time unit.</value>
        public TimeUnit TimeUnit { get; set; }

        /// <summary>
        /// Gets unit of X-values (among other things cm or ppm) for example for spectra in MSD this is returning TimeofFlight.BinCounts or Mass
        /// </summary>
        /// <value>The X unit.</value>
        public XUnit XUnit { get; private set; }

        /// <summary>
        /// Gets y-values unit, spectras can be in counts, voltage, absoprtion or others.
        /// </summary>
        /// <value>The Y unit.</value>
        public string YUnit { get; private set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Cloned domain object.</returns>
        public ISpectrumData Clone()
        {
            var clone = new SpectrumData(this.Data.Clone(), this.XUnit, this.YUnit, this.originalTime) { Description = this.Description, ExprType = this.ExprType, Name = this.Name, TimeUnit = this.TimeUnit, MsAcquisitionDetails = this.MsAcquisitionDetails };
            clone.Time = this.Time;
            clone.originalBackgroundSubtractTime = this.originalBackgroundSubtractTime;
            return clone;
        }

        /// <summary>
        /// Shift operation for SpectrumData.
        /// </summary>
        /// <param name="delta">The amount the data should be shifted.</param>
        /// <param name="timeUnit">Unit of the amount parameter.</param>
        public void Shift(double delta, TimeUnit timeUnit)
        {
            var convertedDelta = TimeConverter.ConvertValue(delta, timeUnit, this.TimeUnit);

            this.DoShiftDescription(convertedDelta);

            // The description is shifted first, while originalBackgroundSubtractTime can still be
            // captured from it.
            this.Time = DoShift(this.Time, convertedDelta, this.originalTime);
        }

        /// <summary>
        /// Shifts the specified data along the x axis by the specified amount.
        /// </summary>
        /// <param name="delta">The delta value used for shifting.</param>
        public void Shift(double delta)
        {
            this.DoShiftDescription(delta);
            this.Time = DoShift(this.Time, delta, this.originalTime);
        }

        /// <summary>
        /// Returns referenceTime + delta, so shifting is absolute from the reference, and a zero
        /// delta restores the reference. A missing time or reference leaves the time unchanged.
        /// </summary>
        private static double? DoShift(double? time, double delta, double? referenceTime)
        {
            if (!time.HasValue || !referenceTime.HasValue)
            {
                return time;
            }

            // reset the time value if the shift amount is zero
            if (System.Math.Abs(delta) <= 0)
            {
                // reset the time value in this specific tenmplate
                time = referenceTime;
            }

            double diffToNewReference;
            if (System.Math.Abs(time.Value - referenceTime.Value) <= 0)
            {
                diffToNewReference = delta;
            }
            else
            {
                var diffToOriginalReference = time.Value - referenceTime.Value;
                diffToNewReference = delta - diffToOriginalReference;
            }

            time += diffToNewReference;
            return time;
        }

        private void DoShiftDescription(double delta)
        {
            if (string.IsNullOrWhiteSpace(this.Description))
            {
                return;
            }

            var newDescriptionText = this.Description;

            // Each time segment runs from a ':' to the next ')'. The first such segment is the
            // spectrum's own time; any later ones belong to the background.
            var indexOfTimeValue = newDescriptionText.IndexOf(':') + 1;
            var endIndex = indexOfTimeValue > 0 ? newDescriptionText.IndexOf(')', indexOfTimeValue) : -1;
            bool isOriginalSpectrum = true;

            if (endIndex < 0)
            {
                return;
            }

            while (indexOfTimeValue > 0 && endIndex >= 0)
            {
                // The segment starts one character before the ':'.
                var rangeOfInterest = newDescriptionText.Substring(indexOfTimeValue - 1, endIndex - indexOfTimeValue + 2);

                if (!isOriginalSpectrum || this.originalTime.HasValue)
                {
                    this.ParseAndModifyDescription(rangeOfInterest, isOriginalSpectrum ? this.originalTime : this.originalBackgroundSubtractTime, delta);
                }

                // Processed segments are removed from the working copy only, so the loop moves on
                // to the next ':'; Description itself is rewritten in place.
                newDescriptionText = newDescriptionText.Replace(rangeOfInterest, string.Empty);
                indexOfTimeValue = newDescriptionText.IndexOf(':') + 1;
                endIndex = indexOfTimeValue > 0 ? newDescriptionText.IndexOf(')', indexOfTimeValue) : -1;
                isOriginalSpectrum = false;
            }
        }

        private void ParseAndModifyDescription(string rangeOfInterest, double? referenceTime, double delta)
        {
            // Matches only decimal numbers with a '.' or ',' separator. A segment with no decimal
            // number or with more than two is left unchanged.
            var reg = new Regex(@"[0-9]+[,.][0-9]+");
            var matches = reg.Matches(rangeOfInterest);

            if (matches.Count == 0 || matches.Count > 2)
            {
                return;
            }

            switch (matches.Count)
            {
                case 1:
                    this.SetShiftedTimeValueInDescription(matches[0].Value, null, delta, referenceTime, rangeOfInterest);
                    break;
                case 2:
                    this.SetShiftedTimeValueInDescription(matches[0].Value, matches[1].Value, delta, referenceTime, rangeOfInterest);
                    break;
            }
        }

        private void SetShiftedTimeValueInDescription(string startTimeString, string endTimeString, double delta, double? referenceTime, string substring)
        {
            double startTime;
            double? endTime = null;

            try
            {
                // A ',' decimal separator fails invariant parsing and raises FormatException,
                // which leaves the description unchanged.
                startTime = double.Parse(startTimeString, NumberStyles.Float, CultureInfo.InvariantCulture);

                if (!referenceTime.HasValue)
                {
                    // The first background time seen becomes its reference for all later shifts.
                    this.originalBackgroundSubtractTime = startTime;
                    referenceTime = startTime;
                }

                if (!string.IsNullOrWhiteSpace(endTimeString))
                {
                    var val = double.Parse(endTimeString, NumberStyles.Float, CultureInfo.InvariantCulture);
                    // A range keeps its width: the end is stored as an offset from the start and
                    // added back after the shift. Example: 1.200-1.500 shifted by 0.1 becomes
                    // 1.300-1.600.
                    endTime = val - startTime;
                }
            }
            catch (FormatException)
            {
                return;
            }

            var newStartTime = DoShift(startTime, delta, referenceTime);
            var tempString = new StringBuilder(substring);
            StringBuilder newDescriptionSubstring = null;

            if (endTime != null)
            {
                var index = substring.IndexOfAny(new[] { '-', ',' });
                // The start is replaced only before the '-' or ',' separator, so the same number
                // appearing as the end is not changed.
                tempString.Replace(startTimeString, string.Format(CultureInfo.InvariantCulture, "{0:0.000}", newStartTime), 2, index - 2);
                var newEndTime = newStartTime + endTime;
                newDescriptionSubstring = tempString.Replace(endTimeString, string.Format(CultureInfo.InvariantCulture, "{0:0.000}", newEndTime), index, substring.Length - index);
            }
            else
            {
                newDescriptionSubstring = tempString.Replace(startTimeString, string.Format(CultureInfo.InvariantCulture, "{0:0.000}", newStartTime), 2, substring.Length - 2);
            }

            // Every occurrence of the old segment text in Description is replaced.
            this.Description = this.Description.Replace(substring, newDescriptionSubstring.ToString());
        }
    }
}
