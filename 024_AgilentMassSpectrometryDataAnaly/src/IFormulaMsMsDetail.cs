/*
 * Describes one product-ion line of an MS/MS formula result: observed and calculated m/z, charge,
 * ion and difference formulas, group id, height, height percent and neutral loss, all settable
 * except the read-only Difference and RelativeDifference.
 */
using System;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IFormulaMsMsDetail : ICloneable, IConvertibleValueContainer
    {
        double CalculatedMz { get; set; }
        int ChargeState { get; set; }
        double Difference { get; }
        string IonFormula { get; set; }       
        string FormulaDifference { get; set; }       
        int GroupID { get; set; } 
        double Height { get; set; }       
        double HeightPercent { get; set; }       
        double Mz { get; set; }       
        double NeutralLossMass { get; set; }
        double RelativeDifference { get; }

        IFormulaMsMsDetail Clone();
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

    }
}
