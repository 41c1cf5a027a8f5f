/*
 * Display options for the lineup: which difference to show, whether to show unidentified compounds
 * and sample group averages, and the reference factor difference limits.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class LineupParameters
    {
        [Browsable(true), Category("General")]
        [DisplayName("Show reference factor difference")]
        [Description("Show reference factor difference instead of percent difference")]
        public bool ShowReferenceFactorDifference { get; set; }

        [Browsable(true), Category("General")]
        [DisplayName("Show unidentified")]
        [Description("Show unidentified compounds")]
        public bool ShowUnidentified { get; set; } = true;

        [Browsable(true), Category("General")]
        [DisplayName("Show sample group")]
        [Description("Show sample group amount average")]
        public bool ShowSampleGroupAmountAverage { get; set; } = true;

        /// <summary>
        /// The warning limit (3) and the error limit (10) are independent integers, so nothing
        /// enforces that the warning stays below the error.
        /// </summary>
        [Browsable(true), Category("General"), DisplayName("Reference factor difference warning")]
        [Description("Reference factor difference warning")]
        public int ReferenceFactorDifferenceWarning { get; set; } = 3;

        [Browsable(true), Category("General"), DisplayName("Reference factor difference error")]
        [Description("Reference factor difference error")]
        public int ReferenceFactorDifferenceError { get; set; } = 10;
    }
}
