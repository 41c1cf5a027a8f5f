// Stands in for the data-system data-access class IcpMsPeak (BaseDataAccess): a peak of an ICP-MS spectrum
// (an element's nominal mass with its label, height, accumulation time, detector mode and rejection flag).
// Result attributes are not part of the stand-in.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class IcpMsPeak : IIcpMsPeak
    {
        public string Label { get; set; }
        public double MaxY { get; set; }
        public double AccumulationTime { get; set; }
        public IonDetectorMode IonDetectorMode { get; set; }
        public bool RejectionFlag { get; set; }
        public int ID { get; set; }
        public double CenterX { get; set; }
        /// <summary>A centroid peak: no baseline is kept, its height stands on zero.</summary>
        public double BaselineAtCenterX { get { return 0; } }
        public double Height { get; set; }
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public bool Visible { get; set; } = true;
        public double AbsoluteMzDifference { get { return CalculatedMz == 0 ? 0 : CenterX - CalculatedMz; } }
        public double CalculatedMz { get; set; }
        public bool CalculatedMzIsAnchor { get; set; }
        public int ChargeState { get; set; }
        public string CompoundName { get; set; }
        public string GeneratedFormulaIonSpecies { get; set; }
        public string GeneratedMolecularFormula { get; set; }
        public string IonSpecies { get { return TargetCpdIonSpecies; } }
        public int IsotopeCluster { get; set; }
        public double NormalizedHeightPct { get; set; }
        public string ReferenceIonSpecies { get; set; }
        public string ReferenceMolecularFormula { get; set; }
        public double RelativeMzDifference { get { return CalculatedMz == 0 ? 0 : AbsoluteMzDifference / CalculatedMz * 1e6; } }
        public bool SaturationWarning { get; set; }
        public string SummaryMolecularFormula { get { return TargetMolecularFormula; } }
        public string TargetCpdIonSpecies { get; set; }
        public string TargetMolecularFormula { get; set; }
        public double ProductIonMass { get; set; }
        public int ProductIonCharge { get; set; }
        public string ProductIonName { get; set; }
        public string FormulaPlusIonSpecies { get { return TargetMolecularFormula + TargetCpdIonSpecies; } }
        public string NeutralLossFormula { get; set; }
        public double NeutralLossMass { get; set; }
        public ObservedIonType ObservedIonType { get; set; }
        public bool HasValue(ResultAttribute attribute) { return false; }
        public object Value(ResultAttribute attribute) { throw new NotSupportedException(); }
        public string ValueString(ResultAttribute attribute) { throw new NotSupportedException(); }
        public object RoundedValue(ResultAttribute attribute) { throw new NotSupportedException(); }
        public object Clone() { return MemberwiseClone(); }
    }
}
