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
    /// This fix sets ResponseFactorCalcMode of CalibrationCurve if 
    /// 1) ACAML is created by EZChrom CS
    /// 2) At least one CalibrationCurve ResponseFactorCalcMode is unknown
    /// </summary>
    internal class EZChromCSResponseFactorCalcModeAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Depend on ACAML content with relationship between InjectionCompound with CalibrationCurve, so it has dependency on ContentsFix.
        /// </summary>
        /// <remarks>
        /// This fix don't affect content, it can put at the end)
        /// </remarks>
        public int OrderNumber { get { return 110; } }

        /// <summary>
        /// Apply fix of ResponseFactorCalcMode in CalibrationCurve according to the application that created the ACAML
        /// </summary>
        /// <param name="pathHelper"></param>
        /// <param name="acaml"></param>
        /// <returns></returns>
        public bool Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            // Only the Name is read here; NeedsFix has already checked that the creating
            // application is a targeted one, so the cast result is expected to be non-null when
            // Apply runs.
            var applicationType = GetApplicationType(acaml).Name;

            List<CalibrationCurveType> calibrationCurves = acaml.Doc.Content.Resources.CalibrationCurves;
            // ToDictionary throws if two calibration curves share an Id, so curve Ids must be
            // unique in the document.
            Dictionary<string, CalibrationCurveType> calibrationCurveDico = calibrationCurves.ToDictionary(calibrationCurve => calibrationCurve.Id);

            List<InjectionResultType> injectionResults = acaml.Doc.Content.Injections.Results;
            foreach (var injectionResult in injectionResults)
            {
                // A curve shared by several compounds is written once per compound; for EZCHRLC
                // the last compound visited decides its mode.
                foreach (var injectionCompound in injectionResult.InjectionCompounds)
                {
                    // Null when the compound is unidentified or its first peak has no curve
                    // reference; ApplyFixOnCalibrationCurve then does nothing.
                    var calibrationCurve = GetCompoundCalibrationCurve(injectionCompound, calibrationCurveDico);
                    // apply ResponseFactorCalcMode fix according application
                    ApplyFixOnCalibrationCurve(calibrationCurve, injectionCompound, applicationType);
                }
            }

            // Always reports a change, even when no curve was touched.
            return true;
        }

        /// <summary>
        /// Checks whether the ACAML is created by a targeted application and has a calibration curve with unknown ResponseFactorCalcMode
        /// </summary>
        /// <param name="pathHelper"></param> 
        /// <param name="acaml"></param>
        /// <returns></returns>
        public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            // Null parts of the document mean there is nothing to fix, so this returns false
            // instead of throwing.
            if (acaml == null || acaml.Doc == null || acaml.Doc.Content == null || acaml.Doc.Content.Resources == null || acaml.Doc.Content.Resources.CalibrationCurves == null
                || acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.Results == null)
            {
                return false;
            }

            // Cannot throw here because null was already rejected above.
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            if (!IsTargetedApplication(acaml))
            {
                return false;
            }

            List<CalibrationCurveType> calibrationCurves = acaml.Doc.Content.Resources.CalibrationCurves;
            // to fix: ACAML created by EZChrom CS and a CalibrationCurve ResponseFactorCalcMode is unknown
            if (CheckCalibrationCurveNeedFix(calibrationCurves))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the ResponseFactorCalcMode of the calibration curve depending on the application
        /// </summary>
        /// <param name="calibrationCurve"></param>
        /// <param name="injectionCompound"></param>
        /// <param name="application">The application that created the ACAML</param>
        internal static void ApplyFixOnCalibrationCurve(CalibrationCurveType calibrationCurve, InjectionCompoundType injectionCompound, AgilentApplicationEnum application)
        {
            if (calibrationCurve == null)
            {
                return;
            }

            // Any other application leaves the curve unchanged; only the two EZChrom values are
            // handled.
            switch (application)
            {
                case AgilentApplicationEnum.EZCHR:
                    calibrationCurve.ResponseFactorCalcMode = ResponseFactorCalcModeEnum.ResponsePerAmount;
                    break;

                // Copies the mode stored on the compound, which may itself be unknown.
                case AgilentApplicationEnum.EZCHRLC:
                    calibrationCurve.ResponseFactorCalcMode = injectionCompound.ResponseFactorCalcMode;
                    break;
            }
        }

        /// <summary>
        /// To check calibration curve need fix or not
        /// </summary>
        /// <param name="calibrationCurves"></param>
        /// <returns></returns>
        internal static bool CheckCalibrationCurveNeedFix(List<CalibrationCurveType> calibrationCurves)
        {
            // One unknown curve is enough to require the fix; an empty list gives false.
            return calibrationCurves.Any(calibrationCurve => calibrationCurve.ResponseFactorCalcMode == ResponseFactorCalcModeEnum.unknown);
        }

        internal static IAgilentAppType GetApplicationType(IACAML acaml)
        {
            // Returns null when the creating application is not an IAgilentAppType; callers must
            // allow for that.
            return acaml.Doc.DocInfo.CreatedByApplication.Item as IAgilentAppType;
        }

        internal static CalibrationCurveType GetCompoundCalibrationCurve(InjectionCompoundType compound, Dictionary<string, CalibrationCurveType> calibrationCurveDico)
        {
            var identification = compound.Identification.Item as QualifiedInjectionCompoundIdentificationType;
            if (identification == null)
            {
                return null;
            }

            CalibrationCurveType result = null;
            // Only the first peak of the identification is used to find the curve; further peaks
            // are ignored.
            if (identification.Peaks != null && identification.Peaks.Any())
            {
                var firstPeak = identification.Peaks.First();
                var calibrationCurveRef = firstPeak.CalibrationCurve_ID;
                if (calibrationCurveRef != null)
                {
                    // A reference to an Id missing from the dictionary leaves the result null.
                    calibrationCurveDico.TryGetValue(calibrationCurveRef.Id, out result);
                }
            }
            return result;
        }

        internal static bool IsTargetedApplication(IACAML acaml)
        {
            var application = GetApplicationType(acaml);
            // Exactly the two application values handled in ApplyFixOnCalibrationCurve count as
            // targeted.
            return (application != null && (application.Name == AgilentApplicationEnum.EZCHR || application.Name == AgilentApplicationEnum.EZCHRLC));
        }
    }
}
