/*
 * Four document repairs share the IAcamlFix shape: an OrderNumber, a NeedsFix check and an Apply
 * that edits the loaded IACAML object model in place and reports whether it changed anything. They
 * cover the packaging mode of the first sample context setup, renaming EzChrom-style signal IDs to
 * their descriptions along with the result compounds that point at them, sample amount parameters,
 * and rescaling peak values by a signal's Y axis scaling factor. None of them reads the pathHelper
 * argument; the storage path they need comes from the document's own DocumentStoragePath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.Acaml.Core;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// AcamlPostSaveFix to correctly set PackagingMode attribute of SampleContext|Setups in .acam_ file
    /// </summary>
    internal class PackagingModeAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Ranks this fix against the other fixes; the values in this document are 0, 20, 90 and
        /// 140.
        /// </summary>
        public int OrderNumber { get { return 90; } }

        /// <summary>
        /// Works in two branches keyed on the storage path suffix. For a path ending in acam_, a
        /// Tray or TrayRandomAccess mode is backed up and replaced by DataFile. For any other path,
        /// including a null or empty one, a first setup whose ident context is Sample and has no
        /// packaging mode specified gets Tray. Only Setups[0] is ever read or changed.
        /// </summary>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
                        
            if (acaml.Doc.Content.SampleContexts == null) // This should not happen
                return false;

            // The case-insensitive suffix test matches a name like run.ACAM_ but not run.acaml_,
            // whose last five characters are caml_, so result files fall through to the second
            // branch.
            if (!string.IsNullOrEmpty(acaml.DocumentStoragePath) && acaml.DocumentStoragePath.EndsWith("acam_", StringComparison.OrdinalIgnoreCase)) // *.acam_ file
            {
                if (acaml.Doc.Content.SampleContexts.Setups != null && acaml.Doc.Content.SampleContexts.Setups.Any()
                        && ((acaml.Doc.Content.SampleContexts.Setups[0].PackagingMode == PackagingModeEnum.PackagingMode_Tray)
                                || (acaml.Doc.Content.SampleContexts.Setups[0].PackagingMode == PackagingModeEnum.PackagingMode_TrayRandomAccess)))
                {
                    // The backup has to run before the assignment below, because it stores the
                    // mode that is currently set.
                    BackupOriginalPackagingMode(acaml);
                    acaml.Doc.Content.SampleContexts.Setups[0].PackagingMode = PackagingModeEnum.PackagingMode_DataFile;

                    return true;
                }

                // Any other mode, for example DataFile already set, leaves the document as it is.
                return false;
            }
            
            // Perform fix after saving MWD or adding MWD to existing results (*.acaml_ file)            
            if (acaml.Doc.Content.SampleContexts.Setups != null
                    // If there are sample setups configured...
                    && acaml.Doc.Content.SampleContexts.Setups.Any() && acaml.Doc.Content.SampleContexts.Setups[0].IdentParam != null
                    // ...and the first...
                    && acaml.Doc.Content.SampleContexts.Setups[0].IdentParam.ContextInfo != null
                    // ...and context is set...
                    && acaml.Doc.Content.SampleContexts.Setups[0].IdentParam.ContextInfo.ContentType == SampleContextTypeEnum.SampleContext_Sample
                    // ...to "Sample"...
                    && acaml.Doc.Content.SampleContexts.Setups != null && acaml.Doc.Content.SampleContexts.Setups.Any() && !acaml.Doc.Content.SampleContexts.Setups[0].PackagingModeSpecified)
                    // ...and context does not specify packaging mode (DataSource_SoftwareGenerated)
            {
                // Only the first setup receives Tray; later setups keep whatever mode they had.
                acaml.Doc.Content.SampleContexts.Setups[0].PackagingMode = PackagingModeEnum.PackagingMode_Tray;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors Apply's two branches, but on acam_ paths it is looser: it reports true whenever
        /// the first setup has any packaging mode specified. Apply may therefore still return false
        /// when that mode is neither Tray nor TrayRandomAccess.
        /// </summary>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
                        
            if (acaml.Doc.Content.SampleContexts == null) // This should not happen
                return false;

            if (!string.IsNullOrEmpty(acaml.DocumentStoragePath) && acaml.DocumentStoragePath.EndsWith("acam_", StringComparison.OrdinalIgnoreCase)) // *.acam_ file
            {
                return acaml.Doc.Content.SampleContexts.Setups != null && acaml.Doc.Content.SampleContexts.Setups.Any()
                        && acaml.Doc.Content.SampleContexts.Setups[0].PackagingModeSpecified;
            }
            
            // Perform fix after saving MWD or adding MWD to existing results (*.acaml_ file)
            return acaml.Doc.Content.SampleContexts.Setups != null
                    // If there are sample setups configured...
                    && acaml.Doc.Content.SampleContexts.Setups.Any() && acaml.Doc.Content.SampleContexts.Setups[0].IdentParam != null
                    // ...and the first...
                    && acaml.Doc.Content.SampleContexts.Setups[0].IdentParam.ContextInfo != null
                    // ...and context is set...
                    && acaml.Doc.Content.SampleContexts.Setups[0].IdentParam.ContextInfo.ContentType == SampleContextTypeEnum.SampleContext_Sample
                    // ...to "Sample".
                    && !acaml.Doc.Content.SampleContexts.Setups[0].PackagingModeSpecified;
        }
                
        /// <summary>
        /// Stores the current mode on the first setup as a STRING custom field named
        /// OriginalPackagingMode. ToString yields the enum member name, for example
        /// PackagingMode_Tray.
        /// </summary>
        private static void BackupOriginalPackagingMode(IACAML acaml)
        {
            var customField = new CustomFieldType()
            {
                Name = "OriginalPackagingMode",
                Description = "Used to store original packaging mode before changing it by automatic ACAML fix. Required for iDA unattended processing.",
                Items = new List<object>() 
                                { 
                                    new CustomFieldValueType() { Value = acaml.Doc.Content.SampleContexts.Setups[0].PackagingMode.ToString(), Type = DataTypeEnum.DataType_STRING } // Intentionally uses PackagingMode on sample context setup
                                }
            };

            acaml.Doc.Content.SampleContexts.Setups[0].AddOrUpdateCustomField(customField, string.Empty);
        }
    }

    /// <summary>
    /// Finds measured signals that have no TraceID and whose Name looks like an EzChrom ID. It
    /// keeps that name as the TraceID, takes the Description as the new Name, and retargets result
    /// compounds that expected the old name.
    /// </summary>
    internal sealed class ReplaceEzChromTraceIdWithSignalDescriptionAcamlFix : IAcamlFix
    {
        public int OrderNumber { get { return 20; } }

        public bool Apply(Framework.Infrastructure.Storage.Interfaces.IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
                        // This fix should never be executed if there is no measured data
            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
                return false;

            var fixApplied = false;

            var allSignals = acaml.Doc.Content.Injections.MeasData
                .Where(i => i.Signals != null).SelectMany(i => i.Signals);

            // Matches one or more digits, an underscore and a digit anywhere in the name, e.g.
            // 12_3 or Det 1_2. The pattern is unanchored, so longer names that contain such a run
            // also match.
            var regex = new System.Text.RegularExpressions.Regex(@"[\d]+(_)[\d]");

            // Requiring an empty TraceID keeps a second run from converting the same signal again,
            // because every converted signal now holds its old name as TraceID. Name must be
            // non-null here, since Regex.Match throws on null input.
            foreach (var signal in allSignals
                .Where(signal => string.IsNullOrEmpty(signal.TraceID) && regex.Match(signal.Name).Success))
            {
                // Identified one that is an EzChrom ID
                signal.TraceID = signal.Name;

                // Replace underlying signal ID with signal description
                signal.Name = signal.Description;

                fixApplied = true;
                // Now update any referencing InjectionCompounds (results)
                if (acaml.Doc.Content.Injections.Results != null)
                {
                    // Runs after TraceID holds the old ID and Name holds the description;
                    // UpdateInjectionCompounds matches on the first and writes the second.
                    UpdateInjectionCompounds(acaml, signal);
                }
            }

            return fixApplied;
        }

        /// <summary>
        /// Only checks that measured data exists. Whether any signal actually matches the pattern
        /// shows up in Apply's return value.
        /// </summary>
        public bool NeedsFix(Framework.Infrastructure.Storage.Interfaces.IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            // This fix should never be executed if there is no measured data
            return acaml.Doc.Content.Injections != null && acaml.Doc.Content.Injections.MeasData != null;
        }

        /// <summary>
        /// Update injection compounds
        /// </summary>
        /// <param name="acaml"></param>
        /// <param name="signal"></param>
        private static void UpdateInjectionCompounds(IACAML acaml, ISignalType signal)
        {
            // Now update any referencing InjectionCompounds (results)
            var currentSignal = signal; // Avoid accessing modified closure
                // Selects compounds whose ExpectedSignal equals the old EzChrom ID, now kept in
                // TraceID. For example, a compound expecting 1_2 is pointed at the signal's
                // description text.
                var injectionCompounds =
                    acaml.Doc.Content.Injections.Results.Where(i => i.InjectionCompounds != null)
                        .SelectMany(i => i.InjectionCompounds)
                        .Where(ic => (ic.ExpectedSignal == currentSignal.TraceID));
                foreach (var injectionCompound in injectionCompounds)
                {
                    injectionCompound.ExpectedSignal = signal.Name;
                }
            
        }
    }

    internal sealed class SampleAmountAcamlFix : IAcamlFix
    {
        public int OrderNumber { get { return 0; } } // This fix must be performed first

        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            var fixApplied = false;
                        
            // Samples and its Setups must be non-null here; NeedsFix returns false when Samples is
            // null.
            var allSampleParams = acaml.Doc.Content.Samples.Setups.Select(s => s.DAParam);

            foreach (var sampleDataAnalysisParam in allSampleParams)
            {
                if (sampleDataAnalysisParam.SampleAmount != null)
                {
                    sampleDataAnalysisParam.SampleAmount.Val.Equals(-1);
                }
            }
            
            return fixApplied;
        }

        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
                        // If the acaml document does not have any samples then there is nothing to do
            if (acaml.Doc.Content.Samples == null)
                return false;
            
            var allSampleParams = acaml.Doc.Content.Samples.Setups.Select(s => s.DAParam);
            
            // True as soon as any setup has no SampleAmount or one whose Val equals -1.
            return allSampleParams.Any(sampleDataAnalysisParam => sampleDataAnalysisParam.SampleAmount == null || sampleDataAnalysisParam.SampleAmount.Val.Equals(-1));
        }
    }
    
    public class ScalePeaksAcamlFix : IAcamlFix
    {
        public int OrderNumber { get { return 140; } }

        /// <summary>
        /// For each signal result that has peaks and a signal ID, looks up the measured signal by
        /// GUID. If that signal's YAxisScalingFactor differs from 1, every peak of the result is
        /// multiplied by it and the factor is then set to 1, so a repeated Apply finds 1 and scales
        /// nothing.
        /// </summary>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
                        var isScalingApplied = false;

            // If the acaml document does not have any results or measurements then there is nothing to do
            if ((acaml.Doc.Content.Injections == null) || (acaml.Doc.Content.Injections.Results == null) ||
                (acaml.Doc.Content.Injections.MeasData == null))
                return false;

            // Materialised once with ToList so that each lookup below searches a list instead of
            // re-running the Where/SelectMany query.
            var allSignals = acaml.Doc.Content.Injections.MeasData
                .Where(i => i.Signals != null).SelectMany(i => i.Signals).ToList();

            // Pairs with a null signal result, null Peaks or null Signal_ID are dropped before the
            // lookup.
            var signalResults = acaml.Doc.Content.Injections.Results.SelectMany(result => result.SignalResults, (result, signalResult) => new { result, signalResult }).Where(a => a.signalResult != null && a.signalResult.Peaks != null && a.signalResult.Signal_ID != null);

            foreach (var signalResult in signalResults.Select(a => a.signalResult))
            {
                var scalingFactor = allSignals.FindById(signalResult.Signal_ID.GetGuid()).YAxisScalingFactor;

                // Example: with a factor of 2.5, an Area of 100 becomes 250 and a Height of 4
                // becomes 10.
                if (scalingFactor != null && scalingFactor.Val != 1)
                {
                    signalResult.Peaks.ForEach(p => ScalePeak(p, scalingFactor));
                    scalingFactor.Val = 1;
                    isScalingApplied = true;
                }
            }
            
            return isScalingApplied;
        }

        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {   // do not execute in a preconditioning context, do this only if this aspect is really needed 
            return false;
        }

        /// <summary>
        /// Changes only OSD and OSD3 baselines. Any other model, a null coefficient list, or fewer
        /// than 2 (OSD) or 5 (OSD3) coefficients returns with nothing changed. When it does act, it
        /// replaces the list with a new five-element list instead of editing the old one.
        /// </summary>
        private static void ScaleBaselineCoefficients(IPeakType peak, DoubleUnitType yAxisScalingFactor)
        {
            double scale = yAxisScalingFactor.Val;
            if (peak.BaselineParameters.BaselineParameters == null)
                return;

            switch (peak.BaselineModel)
            {
                case BaselineModelEnum.BaselineModel_OSD3:
                    if (peak.BaselineParameters.BaselineParameters.Count < 5)
                        return;
                break;
                case BaselineModelEnum.BaselineModel_OSD:
                    if (peak.BaselineParameters.BaselineParameters.Count < 2)
                        return;
                break;
                default:
                    return;
            }

            // The first two coefficients are scaled in both models.
            double V0 = peak.BaselineParameters.BaselineParameters[0].Val;
            double V1 = peak.BaselineParameters.BaselineParameters[1].Val;
            if (peak.BaselineModel == BaselineModelEnum.BaselineModel_OSD)
            {
                // An OSD list is widened to five entries with the last three set to 0; for
                // example, [10, 3] with scale 2 becomes [20, 6, 0, 0, 0].
                peak.BaselineParameters.BaselineParameters = new List<CoreTypes.DoubleType>()
                {
                    new CoreTypes.DoubleType() {Val = V0*scale},
                    new CoreTypes.DoubleType() {Val = V1*scale},
                    new CoreTypes.DoubleType() {Val = 0},
                    new CoreTypes.DoubleType() {Val = 0},
                    new CoreTypes.DoubleType() {Val = 0}
                };
                return;
            }
            
            // For OSD3 the third coefficient is scaled together with the first two, and the fourth
            // and fifth are copied unchanged. For example, [10, 3, 1, 0.5, 7] with scale 2 gives
            // [20, 6, 2, 0.5, 7]; entries after the fifth are dropped.
            double F = peak.BaselineParameters.BaselineParameters[2].Val;
            double A = peak.BaselineParameters.BaselineParameters[3].Val;
            double B = peak.BaselineParameters.BaselineParameters[4].Val;

            peak.BaselineParameters.BaselineParameters = new List<CoreTypes.DoubleType>()
            {
                new CoreTypes.DoubleType() {Val = V0*scale},
                new CoreTypes.DoubleType() {Val = V1*scale},
                new CoreTypes.DoubleType() {Val = F*scale},
                new CoreTypes.DoubleType() {Val = A},
                new CoreTypes.DoubleType() {Val = B}
            };
        }

        /// <summary>
        /// Multiplies each present value among area, height, level start and end, baseline start
        /// and end, and baseline retention height by the factor, skipping any that are null. It
        /// then hands the baseline coefficients to ScaleBaselineCoefficients, which uses the same
        /// factor.
        /// </summary>
        private static void ScalePeak(IPeakType peak, DoubleUnitType yAxisScalingFactor)
        {
            double scale = yAxisScalingFactor.Val;

            if (peak.Area != null)
                peak.Area.Val = peak.Area.Val*scale;

            if (peak.BaselineEnd != null)
                peak.BaselineEnd.Val = peak.BaselineEnd.Val*scale;

            if (peak.BaselineStart != null)
                peak.BaselineStart.Val = peak.BaselineStart.Val*scale;

            if (peak.Height != null)
                peak.Height.Val = peak.Height.Val*scale;

            if (peak.LevelEnd != null)
                peak.LevelEnd.Val = peak.LevelEnd.Val*scale;

            if (peak.LevelStart != null)
                peak.LevelStart.Val = peak.LevelStart.Val*scale;

            if(peak.BaselineRetentionHeight != null)
                peak.BaselineRetentionHeight.Val = peak.BaselineRetentionHeight.Val * scale;

            ScaleBaselineCoefficients(peak, yAxisScalingFactor);
        }
    }

}
