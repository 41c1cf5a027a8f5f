/*
 * Default values given to newly created peaks: a review status, a review status for a failed
 * identification, a report calculation and whether the chromatogram label is reported.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class DefaultParameters
    {
        [Browsable(true), Category("Peak")]
        [DisplayName("ReviewStatus new peak")]
        [Description("Default review status for new peaks")]
        public ReviewStatus NewPeakReviewStatus { get; set; }

        /// <summary>
        /// default(ReviewStatus) is the enum's zero value, which is also what NewPeakReviewStatus
        /// gets without an initializer, so both statuses start out equal.
        /// </summary>
        [Browsable(true), Category("Peak")]
        [DisplayName("ReviewStatus failed identification")]
        [Description("Default review status for failed identification")]
        public ReviewStatus FailedIdentificationReviewStatus { get; set; } = default(ReviewStatus);

        [Browsable(true), Category("Peak")]
        [DisplayName("ReportCalculation new peak")]
        [Description("Default report calculation for new peaks")]
        public ReportCalculation NewPeakReportCalculation { get; set; }

        [Browsable(true), Category("Peak")]
        [DisplayName("Report Label new peak")]
        [Description("Default report label for new peaks")]
        public bool NewPeakReportChromatogramLabel { get; set; } = true;
    }
}
