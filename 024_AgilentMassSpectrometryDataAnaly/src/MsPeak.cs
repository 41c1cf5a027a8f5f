/*
 * Two MS peak contracts: IMsPeak, a peak with observed and calculated m/z, charge, reference,
 * target and generated formulas, and product-ion and neutral-loss details; and IMsPeakInfo, a
 * lighter peak record with abundance, m/z, resolution, width and start and end indices.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsPeak : IPeak, ICloneable
    {
        /// <summary>
        /// The m/z differences, IonSpecies, SummaryMolecularFormula, FormulaPlusIonSpecies and
        /// NeutralLossMass are read-only, so the implementation supplies them rather than callers.
        /// </summary>
        double AbsoluteMzDifference { get; }
        double CalculatedMz { get; set; }
        bool CalculatedMzIsAnchor { get; set; }
        int ChargeState { get; set; }
        string CompoundName { get; set; }
        string GeneratedFormulaIonSpecies { get; set; }
        string GeneratedMolecularFormula { get; set; }
        string IonSpecies { get; }
        int IsotopeCluster { get; set; }
        double NormalizedHeightPct { get; set; }
        string ReferenceIonSpecies { get; set; }
        string ReferenceMolecularFormula { get; set; }
        double RelativeMzDifference { get; }
        bool SaturationWarning { get; set; }
        string SummaryMolecularFormula { get; }
        string TargetCpdIonSpecies { get; set; }
        string TargetMolecularFormula { get; set; }
        double ProductIonMass { get; set; }
        int ProductIonCharge { get; set; }
        string ProductIonName { get; set; }
        string FormulaPlusIonSpecies { get; }
        string NeutralLossFormula { get; set; }
        double NeutralLossMass { get; }
        ObservedIonType ObservedIonType { get; set; }
    }

    public interface IMsPeakInfo : ICloneable
    {
        double Abundance { get; set; }
        double CalculatedAbundance { get; set; }
        double CalculatedMz { get; set; }
        /// <summary>
        /// ChargeState is short here but int in IMsPeak.
        /// </summary>
        short ChargeState { get; set; }
        int EndIdx { get; set; }
        string IonSpecies { get; set; }
        double MaxY { get; set; }
        double Mz { get; set; }
        double Resolution { get; set; }
        bool Saturated { get; set; }
        int StartIdx { get; set; }
        double Width { get; set; }
        new IMsPeakInfo Clone();
    }
}
