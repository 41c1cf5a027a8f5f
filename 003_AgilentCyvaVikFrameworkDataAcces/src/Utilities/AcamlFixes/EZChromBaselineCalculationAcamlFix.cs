/*
 * Converts the baselines of peaks from results made by other data analysis software into a
 * straight line in slope/intercept form, evaluated at each peak's begin and end times. NeedsFix
 * limits the fix to documents whose creating application is one of the two EZChrom kinds. Apply
 * gathers the peaks of every qualifying signal result and converts those with the lover baseline
 * model. It then clears the level fields it used and stores the slope and intercept in
 * BaselineParameters.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Converts level-based baselines into slope/intercept form for peaks whose result was not
    /// produced by CyvaVik Data Analysis.
    /// </summary>
    public class EZChromBaselineCalculationAcamlFix : IAcamlFix
    {
        public int OrderNumber
        {
            get
            {
                return 130;
            }
        }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            bool modified = false;

            if (acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.Results != null)
            {
                var peaks = new List<PeakType>();
                // A result counts as foreign when DataAnalysisSoftware is null or lacks the
                // CyvaVik product name as a substring. Null signal results and null peak lists are
                // dropped.
                var sigResults = from result in acaml.Doc.Content.Injections.Results
                                where result.DataAnalysisSoftware == null || (!result.DataAnalysisSoftware.Contains("Agilent CyvaVik Data Analysis"))
                                from signalResult in result.SignalResults
                                where signalResult != null && signalResult.Peaks != null
                                select signalResult;
                foreach (var signalResult in sigResults)
                {
                    peaks.AddRange(signalResult.Peaks);
                }

                foreach (var peak in peaks)
                {
                    if (peak.BaselineModel == BaselineModelEnum.lover)
                    {
                        // Before conversion, BaselineStart and BaselineEnd hold times, and
                        // LevelStart and LevelEnd hold the baseline heights at those times. A zero
                        // dx would divide by zero, so such peaks are left unchanged, as are peaks
                        // missing either level.
                        var dx = peak.BaselineEnd.Val - peak.BaselineStart.Val;
                        if (dx != 0 && peak.LevelStart != null && peak.LevelEnd != null)
                        {
                            // Example: a baseline from time 1 at level 10 to time 3 at level 14
                            // gives m = 2 and b = 8. With BeginTime 0.5 and EndTime 3.5, the new
                            // BaselineStart is 9, the new BaselineEnd is 15, and the parameters
                            // become [2, 8].
                            var m = (peak.LevelEnd.Val - peak.LevelStart.Val) / dx;
                            var b = peak.LevelStart.Val - m * peak.BaselineStart.Val;
                            peak.BaselineEnd = new DoubleType() { Val = m * peak.EndTime.Val + b };
                            peak.BaselineStart = new DoubleType() { Val = m * peak.BeginTime.Val + b };
                            peak.LevelStart = null;
                            peak.LevelEnd = null;
                            peak.BaselineRetentionHeight = null;
                            // A missing list, or one with fewer than two entries, is replaced so
                            // that indexes 0 and 1 exist for the slope and intercept.
                            if (peak.BaselineParameters.BaselineParameters == null || peak.BaselineParameters.BaselineParameters.Count < 2)
                            {
                                peak.BaselineParameters.BaselineParameters = new List<DoubleType>() { new DoubleType() { Val = 0 }, new DoubleType() { Val = 0 } };
                            }

                            peak.BaselineParameters.BaselineParameters[0] = new DoubleType() { Val = m };
                            peak.BaselineParameters.BaselineParameters[1] = new DoubleType() { Val = b };
                        }
                    }
                }
                // This is set whenever the document has injection results, even if no peak was
                // converted.
                modified = true;
            }
            return modified;
        }


        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            
            // Only documents created by an EZChrom application need this fix.
            var agilentApplicationType = acaml.Doc.DocInfo.CreatedByApplication.Item as IAgilentAppType;

            return agilentApplicationType != null && 
                   (agilentApplicationType.Name == AgilentApplicationEnum.EZChromCDS ||
                    agilentApplicationType.Name == AgilentApplicationEnum.EZChromElite);
        }
    }
}
