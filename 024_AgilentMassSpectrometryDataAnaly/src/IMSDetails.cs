/*
 * Records the mass-spectrometry settings attached to chromatogram and spectrum descriptions:
 * polarity, ionization and fragmentation modes, fragmentor voltage and collision energy,
 * compensation and dispersion fields, scan type, stage, storage mode and m/z ranges of interest,
 * with FilteredOn flags, ScanID and ParentScanID, and XML output.
 */
using System;
using System.Xml;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMSDetails : IConsistency, ICloneable
    {
        /// <summary>
        /// Eight FilteredOn flags; six have a value property in this interface, while QuadEMV and
        /// QuadDetectorGain have none here.
        /// </summary>
        bool FilteredOnIonPolarity { get; set; }
        bool FilteredOnIonizationMode { get; set; }
        bool FilteredOnFragmentor { get; set; }
        bool FilteredOnCollisionEnergy { get; set; }
        bool FilteredOnCompensationField { get; set; }
        bool FilteredOnDispersionField { get; set; }
        bool FilteredOnQuadEMV { get; set; }
        bool FilteredOnQuadDetectorGain { get; set; }
        bool CalibratedOnApex { get; set; }
        /// <summary>
        /// CollisionEnergyIsDynamic and IsCollisionEnergyFromAcqMethod are separate flags beside
        /// the CollisionEnergy value; the fragmentor has the same pair.
        /// </summary>
        bool CollisionEnergyIsDynamic { get; set; }
        double CollisionEnergy { get; set; }
        /// <summary>
        /// Compensation and dispersion fields are float, unlike the double energies and voltages.
        /// </summary>
        float CompensationField { get; set; }
        float DispersionField { get; set; }
        bool FragmentorIsDynamic { get; set; }
        double FragmentorVoltage { get; set; }
        bool IsCollisionEnergyFromAcqMethod { get; set; }
        bool IsFragmentorVoltageFromAcqMethod { get; set; }
        FragmentationMode FragmentationMode { get; set; }
        IonPolarity IonPolarity { get; set; }
        IonizationMode IonizationMode { get; set; }
        double IsotopeWidth { get; set; }
        int NominalMassResolution { get; set; }
        MSScanType MSScanType { get; set; }
        int MSStage { get; set; }
        MSStorageMode MSStorageMode { get; set; }
        RangeCollection MZOfInterest { get; set; }
        new IMSDetails Clone();
        double AbundanceLimit { get; set; }
        int NumScanForExtractSpectrum { get; set; }
        int ChargeState { get; set; }
        int ScanID { get; set; }
        int ParentScanID { get; set; }
        bool IsPrimary { get; set; }
        void WriteXml(XmlWriter writer);
        /// <summary>
        /// The DAR values are strings, not numbers.
        /// </summary>
        string DARAvgAbundance { get; set; }
        string DARValue { get; set; }
    }
}
