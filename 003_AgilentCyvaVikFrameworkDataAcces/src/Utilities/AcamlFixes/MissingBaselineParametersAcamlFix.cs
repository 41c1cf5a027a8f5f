using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// This fix adds the baseline parameters element if it is missing.
    /// </summary>
    /// <remarks>
    /// The BaselineParameters element can be missing depending on the BaselineModel.
    /// This fix sets baseline parameters as empty list if baseline model is YES, UTR, HON or HOS.
    /// </remarks>
    internal class MissingBaselineParametersAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Highest order number of these fixes, so it runs after the others.
        /// </summary>
        public int OrderNumber
        {
            get { return 120; }
        }

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            var result = false;
            if (acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.Results != null)
            {
                var peaks = new List<PeakType>();
                // Peaks are collected first and then changed, so the query is not enumerated while
                // peaks are being modified.
                foreach (var signalResult in (from injectionResult in acaml.Doc.Content.Injections.Results
                                                  // when results are derived from the chromatograms we do not have to deal with them
                                              where injectionResult.DataAnalysisSoftware == null || !injectionResult.DataAnalysisSoftware.Contains("Agilent CyvaVik Data Analysis")
                                              from signalResult in injectionResult.SignalResults
                                              where signalResult != null && signalResult.Peaks != null
                                              select signalResult))
                {
                    peaks.AddRange(signalResult.Peaks);
                }
                foreach (var peak in peaks)
                {
                    if (peak.BaselineParameters == null)
                    {
                        // Peaks of every baseline model get a container, even when the list inside
                        // stays null.
                        peak.BaselineParameters = new BaselineParametersType();
                    }

                    // For missing params, set as empty lists
                    if (peak.BaselineModel == BaselineModelEnum.YES || peak.BaselineModel == BaselineModelEnum.UTR)
                    {
                        // Overwrites any parameters already present with an empty list for these
                        // models, not only missing ones.
                        peak.BaselineParameters.BaselineParameters = new List<DoubleType>();
                    }
                    if (peak.BaselineModel == BaselineModelEnum.HON || peak.BaselineModel == BaselineModelEnum.HOS)
                    {
                        peak.BaselineParameters.BaselineParameters = new List<DoubleType>();
                    }
                }
                // True whenever results exist, whether or not any peak changed.
                result = true;
            }
            return result;
        }

        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            // Always false, so the fix runs only if it is applied directly without checking
            // NeedsFix.
            return false;
        }
    }
}
