/*
 * Builds or extends the method from chromatographic data in a sample directory, using a time
 * window, a peak filter type, area and height thresholds, and a cap on the peak count. The
 * constructor replaces missing optional values with fixed defaults, so the fields never hold
 * nulls. Do parses the filter name into PeakFilterType and hands everything to the session's
 * CreateMethodFrom2DData. GetParameters returns the resolved values in the [CommandEntry]
 * constructor's order.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCreateMethodFromChromatographicData")]
    public sealed class CmdCreateMethodFromChromatographicData : AppCommandBase
    {
        #region Private Members

        private string m_sampleDirPath;
        private double m_startTime;
        private double m_endTime;
        private string m_peakFilterType;
        private double m_areaAbsThreshold;
        private double m_areaPctThreshold;
        private double m_heightAbsThreshold;
        private double m_heightPctThreshold;
        private long m_maxPeakCount;
        private bool m_append;

        #endregion

        #region Constructors

        /// <summary>
        /// Short form: only the start time can be set, and the end time and all thresholds fall
        /// back to the constructor defaults. The filter type is given as the enum name, so Do
        /// parses it back.
        /// </summary>
        public CmdCreateMethodFromChromatographicData(AppCommandContext context, string sampleDirPath, double? startTime, bool appendToCurrentMethod)
            : this(context, sampleDirPath,
                startTime: startTime,
                endTime: null,
                peakFilterType: PeakFilterType.ExtractedIonChromatogram.ToString(),
                areaAbsThreshold: null,
                areaPctThreshold: null,
                heightAbsThreshold: null,
                heightPctThreshold: null,
                maxPeakCount: null,
                appendToCurrentMethod: appendToCurrentMethod)
        {
        }

        [CommandEntry]
        public CmdCreateMethodFromChromatographicData(AppCommandContext context, string sampleDirPath, double? startTime, double? endTime, string peakFilterType
            , double? areaAbsThreshold, double? areaPctThreshold, double? heightAbsThreshold
            , double? heightPctThreshold, Int64? maxPeakCount, bool appendToCurrentMethod)
            : base(context)
        {
            this.m_sampleDirPath = sampleDirPath;
            // Defaults: a null start becomes 0.0 and a null end becomes double.MaxValue, so with
            // neither given the window runs from 0.0 to double.MaxValue. Null thresholds become
            // 0.0, and a null count becomes long.MaxValue.
            this.m_startTime = startTime.HasValue ? startTime.Value : 0.0;
            this.m_endTime = endTime.HasValue ? endTime.Value : double.MaxValue;
            this.m_peakFilterType = peakFilterType;
            this.m_areaAbsThreshold = areaAbsThreshold.HasValue ? areaAbsThreshold.Value : 0.0;
            this.m_areaPctThreshold = areaPctThreshold.HasValue ? areaPctThreshold.Value : 0.0;
            this.m_heightAbsThreshold = heightAbsThreshold.HasValue ? heightAbsThreshold.Value : 0.0;
            this.m_heightPctThreshold = heightPctThreshold.HasValue ? heightPctThreshold.Value : 0.0;
            this.m_maxPeakCount = maxPeakCount.HasValue ? maxPeakCount.Value : long.MaxValue;
            this.m_append = appendToCurrentMethod;
        }

        #endregion

        #region AppCommandBase Overrides

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this solver command.
        /// </summary>
        public override object Do()
        {
            PeakFilterType peakFilterType;
            // Parsing ignores case, so "extractedionchromatogram" also matches; a null or
            // unrecognized name falls back to ExtractedIonChromatogram instead of failing.
            if (!Enum.TryParse(this.m_peakFilterType, true, out peakFilterType))
            {
                peakFilterType = PeakFilterType.ExtractedIonChromatogram;
            }

            // A fixed 0.0 goes in the argument after the height percentage; it is neither stored
            // nor part of GetParameters.
            MethodSetupSession.GetInstance(Context).CreateMethodFrom2DData(
                this.m_sampleDirPath, this.m_startTime, this.m_endTime,
                peakFilterType, this.m_areaAbsThreshold,
                this.m_areaPctThreshold, this.m_heightAbsThreshold,
                this.m_heightPctThreshold, 0.0,
                this.m_maxPeakCount, this.m_append);
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // Resolved values are recorded instead of the original nulls. For example, a null end
            // time is returned as double.MaxValue and a null count as long.MaxValue, and the
            // constructor keeps both as they are when they are given back.
            object[] parameters = new object[10];
            parameters[0] = this.m_sampleDirPath;
            parameters[1] = this.m_startTime;
            parameters[2] = this.m_endTime;
            parameters[3] = this.m_peakFilterType;
            parameters[4] = this.m_areaAbsThreshold;
            parameters[5] = this.m_areaPctThreshold;
            parameters[6] = this.m_heightAbsThreshold;
            parameters[7] = this.m_heightPctThreshold;
            parameters[8] = this.m_maxPeakCount;
            parameters[9] = this.m_append;
            return parameters;
        }

        public override string GetActionString()
        {
            // Both templates get only the directory path and the start time; the end time, filter
            // and thresholds are not shown.
            if (this.m_append)
            {
                return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdAppendMethodFromChromatographicData, this.m_sampleDirPath, this.m_startTime);
            }
            else
            {
                return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateMethodFromChromatographicData, this.m_sampleDirPath, this.m_startTime);
            }
        }
        #endregion

    }
}
