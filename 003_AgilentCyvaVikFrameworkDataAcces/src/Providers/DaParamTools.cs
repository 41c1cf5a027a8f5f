/*
 * Appends entries to the collection properties of an IDaParam: internal standards, calibration
 * standards, run types, dilution factors and multipliers. Each list is created on first use, so
 * callers never check for null. Run types are the only entries kept unique; everything else is
 * appended as given, duplicates included.
 */
using System;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    internal static class DaParamTools
    {
        internal static void AddInternalStandardAmount(IDaParam daParam, IStandardCompoundAmountType istdAmount)
        {
            if (daParam.InternalStandards == null)
            {
                // add new list
                daParam.InternalStandards = new List<StandardCompoundAmountType>();
            }

            // The interface argument is converted to the concrete StandardCompoundAmountType the
            // list stores; AddCalibrationStandardAmount follows the same pattern.
            daParam.InternalStandards.Add(istdAmount as StandardCompoundAmountType);
        }

        internal static void AddCalibrationStandardAmount(IDaParam daParam, IStandardCompoundAmountType calibrationStandardAmount)
        {
            if (daParam.CalibrationStandards == null)
            {
                // add new list
                daParam.CalibrationStandards = new List<StandardCompoundAmountType>();
            }

            daParam.CalibrationStandards.Add(calibrationStandardAmount as StandardCompoundAmountType);
        }

        internal static void AddRunType(IDaParam daParam, IRunTypeAndReplicationType runType)
        {
            if (daParam.RunTypes == null)
            {
                // add new list
                daParam.RunTypes = new List<RunTypeAndReplicationType>();
            }
            else
            {
                // A run type whose Val equals an existing entry's Val is ignored, so adding the
                // same run type twice leaves one entry. A freshly created list is empty and needs
                // no check.
                if (daParam.RunTypes.Exists(r => r.Val.Equals(runType.Val)))
                {
                    // You can add Run Type only once.
                    return;
                }
            }

            daParam.RunTypes.Add(runType as RunTypeAndReplicationType);
        }

        internal static void AddDilutionFactors(IDaParam daParam, IEnumerable<CorrectionFactorType> dilusionFactors)
        {
            if (daParam.DilutionFactors == null)
            {
                // add new list
                daParam.DilutionFactors = new List<CorrectionFactorType>();
            }

            // AddRange appends every factor in order and keeps earlier entries, so passing the
            // same two factors twice yields four.
            daParam.DilutionFactors.AddRange(dilusionFactors);
        }

        internal static void AddMultipliers(IDaParam daParam, IEnumerable<CorrectionFactorType> multipliers)
        {
            if (daParam.Multipliers == null)
            {
                // add new list
                daParam.Multipliers = new List<CorrectionFactorType>();
            }

            daParam.Multipliers.AddRange(multipliers);
        }
    }
}
