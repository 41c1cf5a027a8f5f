using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Defines number format pattern against which numeric value to be validated
    /// </summary>
    public enum NumberFormatPattern
    {
        /// <summary>
        /// Exponential
        /// </summary>
        Exponential =0,
        /// <summary>
        /// FixedPoint
        /// </summary>
        FixedPoint = 1,
        /// <summary>
        /// General
        /// </summary>
        General = 2,
        /// <summary>
        /// Significant Figures
        /// </summary>
        SignificantFigures = 3,
        /// <summary>
        /// Datetime
        /// </summary>
        DateTime = 4
    }

}
