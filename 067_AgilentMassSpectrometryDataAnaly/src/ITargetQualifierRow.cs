using System;
using System.Xml.Serialization;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>Target Qualifier Row Interface, current version.</summary>
    public interface ITargetQualifierRow
    {
        /// <summary>Batch ID</summary>
        short BatchID { get; set; }
        /// <summary>Sample ID</summary>
        short SampleID { get; set; }
        /// <summary>Compound ID</summary>
        short CompoundID { get; set; }
        /// <summary>Qualifier ID</summary>
        short QualifierID { get; set; }
        /// <summary>Area Sum</summary>
        bool AreaSum { get; set; }
        /// <summary>Cell Accelerator Voltage</summary>
        double CellAcceleratorVoltage { get; set; }
        /// <summary>Collision Energy [eV]</summary>
        double CollisionEnergy { get; set; }
        /// <summary>Collision Energy Delta</summary>
        double CollisionEnergyDelta { get; set; }
        /// <summary>Fragmentor Voltage [eV]</summary>
        double FragmentorVoltage { get; set; }
        /// <summary>Fragmentor Voltage Delta [eV]</summary>
        double FragmentorVoltageDelta { get; set; }
        /// <summary>Graphic Peak Qualifier Chromatogram</summary>
        string GraphicPeakQualifierChromatogram { get; set; }
        /// <summary>Integration Parameters</summary>
        string IntegrationParameters { get; set; }
        /// <summary>Integration Parameters Modified</summary>
        bool IntegrationParametersModified { get; set; }
        /// <summary>Ion Polarity</summary>
        string IonPolarity { get; set; }
        /// <summary>Mass Accuracy Limit</summary>
        double MassAccuracyLimit { get; set; }
        /// <summary>Product MZ</summary>
        double MZ { get; set; }
        /// <summary>Mass Extraction Window Filter Left</summary>
        double MZExtractionWindowFilterLeft { get; set; }
        /// <summary>Mass Extraction Window Filter Right</summary>
        double MZExtractionWindowFilterRight { get; set; }
        /// <summary>Mass Extraction Window Units</summary>
        string MZExtractionWindowUnits { get; set; }
        /// <summary>Out Lier Peak Not Found</summary>
        string OutlierPeakNotFound { get; set; }
        /// <summary>Peak Filter</summary>
        string PeakFilterThreshold { get; set; }
        /// <summary>Peak Filter Threshold</summary>
        double PeakFilterThresholdValue { get; set; }
        /// <summary>Qualifier Name</summary>
        string QualifierName { get; set; }
        /// <summary>Qualifier Range Maximum</summary>
        double QualifierRangeMaximum { get; set; }
        /// <summary>Qualifier Range Minimum</summary>
        double QualifierRangeMinimum { get; set; }
        /// <summary>Quantitation Message</summary>
        string QuantitationMessage { get; set; }
        /// <summary>Relative Response</summary>
        double RelativeResponse { get; set; }
        /// <summary>Scan Type</summary>
        string ScanType { get; set; }
        /// <summary>Precursor MZ</summary>
        double SelectedMZ { get; set; }
        /// <summary>Threshold Number of Peaks</summary>
        int ThresholdNumberOfPeaks { get; set; }
        /// <summary>The transition as precursor_mz to product_mz.</summary>
        string Transition { get; set; }
        /// <summary>Uncertainty [%]</summary>
        double Uncertainty { get; set; }
        /// <summary>User defined values</summary>
        string UserDefined { get; set; }
        /// <summary>Is the Area Sum value null</summary>
        bool IsAreaSumNull();
        /// <summary>Is the Cell Accelorator Voltage value null</summary>
        bool IsCellAcceleratorVoltageNull();
        /// <summary>Is the Collision Energy value null</summary>
        bool IsCollisionEnergyNull();
        /// <summary>Is the Collision Energy Delta value null</summary>
        bool IsCollisionEnergyDeltaNull();
        /// <summary>Is the Fragmentor Voltage value null</summary>
        bool IsFragmentorVoltageNull();
        /// <summary>Is the Fragmentor Voltage Delta value null</summary>
        bool IsFragmentorVoltageDeltaNull();
        /// <summary>Is the Graphic Peak Qualifier Chromatogram value null</summary>
        bool IsGraphicPeakQualifierChromatogramNull();
        /// <summary>Is the Integration Parameters value null</summary>
        bool IsIntegrationParametersNull();
        /// <summary>Is the Integration Parameters Modified value null</summary>
        bool IsIntegrationParametersModifiedNull();
        /// <summary>Is the Ion Polarity value null</summary>
        bool IsIonPolarityNull();
        /// <summary>Is the Mass Accuracy Limit value null</summary>
        bool IsMassAccuracyLimitNull();
        /// <summary>Is the Product MZ value null</summary>
        bool IsMZNull();
        /// <summary>Is the Mass Extraction WIndow Filter Left value null</summary>
        bool IsMZExtractionWindowFilterLeftNull();
        /// <summary>Is the Mass Extraction WIndow Filter Right value null</summary>
        bool IsMZExtractionWindowFilterRightNull();
        /// <summary>Is the Mass Extraction WIndow Units value null</summary>
        bool IsMZExtractionWindowUnitsNull();
        /// <summary>Is the Outlier Peak Not Found value null</summary>
        bool IsOutlierPeakNotFoundNull();
        /// <summary>Is the Peak Filter Threshold value null</summary>
        bool IsPeakFilterThresholdNull();
        /// <summary>Is the Peak Filter Threshold Value value null</summary>
        bool IsPeakFilterThresholdValueNull();
        /// <summary>Is the Qualifier Name value null</summary>
        bool IsQualifierNameNull();
        /// <summary>Is the Qualifier Range Maximum value null</summary>
        bool IsQualifierRangeMaximumNull();
        /// <summary>Is the Qualifier Range Minimum value null</summary>
        bool IsQualifierRangeMinimumNull();
        /// <summary>Is the Quantitation Message value null</summary>
        bool IsQuantitationMessageNull();
        /// <summary>Is the Relative Response value null</summary>
        bool IsRelativeResponseNull();
        /// <summary>Is the Scan Type value null</summary>
        bool IsScanTypeNull();
        /// <summary>Is the Precursor MZ value null</summary>
        bool IsSelectedMZNull();
        /// <summary>Is the Threshold Number of Peaks value null</summary>
        bool IsThresholdNumberOfPeaksNull();
        /// <summary>Is the Transition value null</summary>
        bool IsTransitionNull();
        /// <summary>Is the Uncertainty value null</summary>
        bool IsUncertaintyNull();
        /// <summary>Is the User Defined value null</summary>
        bool IsUserDefinedNull();
        /// <summary>Sets the Area Sum to System.DBNull</summary>
        void SetAreaSumNull();
        /// <summary>Sets the Cell Accelerator Voltage to System.DBNull</summary>
        void SetCellAcceleratorVoltageNull();
        /// <summary>Sets the Collision Energy to System.DBNull</summary>
        void SetCollisionEnergyNull();
        /// <summary>Sets the Collision Energy Delta to System.DBNull</summary>
        void SetCollisionEnergyDeltaNull();
        /// <summary>Sets the Fragmentor Voltage to System.DBNull</summary>
        void SetFragmentorVoltageNull();
        /// <summary>Sets the Fragmentor Voltage Delta to System.DBNull</summary>
        void SetFragmentorVoltageDeltaNull();
        /// <summary>Sets the Graphic Peak Qualifier Chromatogram to System.DBNull</summary>
        void SetGraphicPeakQualifierChromatogramNull();
        /// <summary>Sets the Integration Parameters to System.DBNull</summary>
        void SetIntegrationParametersNull();
        /// <summary>Sets the Integration Parameters Modified to System.DBNull</summary>
        void SetIntegrationParametersModifiedNull();
        /// <summary>Sets the Ion Polarity to System.DBNull</summary>
        void SetIonPolarityNull();
        /// <summary>Sets the Mass Accuracy Limit to System.DBNull</summary>
        void SetMassAccuracyLimitNull();
        /// <summary>Sets the Product MZ to System.DBNull</summary>
        void SetMZNull();
        /// <summary>Sets the Mass Extraction Window Filter Left to System.DBNull</summary>
        void SetMZExtractionWindowFilterLeftNull();
        /// <summary>Sets the Mass Extraction Window Filter Right to System.DBNull</summary>
        void SetMZExtractionWindowFilterRightNull();
        /// <summary>Sets the Mass Extraction Window Units to System.DBNull</summary>
        void SetMZExtractionWindowUnitsNull();
        /// <summary>Sets the Outlier Peak Not Found to System.DBNull</summary>
        void SetOutlierPeakNotFoundNull();
        /// <summary>Sets the Peak Filter Threshold to System.DBNull</summary>
        void SetPeakFilterThresholdNull();
        /// <summary>Sets the Peak Filter Threshold Value to System.DBNull</summary>
        void SetPeakFilterThresholdValueNull();
        /// <summary>Sets the Qualifier to System.DBNull</summary>
        void SetQualifierNameNull();
        /// <summary>Sets the Qualifier Range Maximum to System.DBNull</summary>
        void SetQualifierRangeMaximumNull();
        /// <summary>Sets the Qualifier Range Minimum to System.DBNull</summary>
        void SetQualifierRangeMinimumNull();
        /// <summary>Sets the Quantitation Message to System.DBNull</summary>
        void SetQuantitationMessageNull();
        /// <summary>Sets the Relative Response to System.DBNull</summary>
        void SetRelativeResponseNull();
        /// <summary>Sets the Scan Type to System.DBNull</summary>
        void SetScanTypeNull();
        /// <summary>Sets the Precursor MZ to System.DBNull</summary>
        void SetSelectedMZNull();
        /// <summary>Sets the Threshold Number of Peaks to System.DBNull</summary>
        void SetThresholdNumberOfPeaksNull();
        /// <summary>Sets the Transition to System.DBNull</summary>
        void SetTransitionNull();
        /// <summary>Sets the Uncertainty to System.DBNull</summary>
        void SetUncertaintyNull();
        /// <summary>Sets the User Defined to System.DBNull</summary>
        void SetUserDefinedNull();
        /// <summary>Indexer that uses the column name.  Allows setting previously unknown parameters</summary>
        object this[string columnName] { get; set; }
        /// <summary>Get quant data set containing this row.</summary>
        IQuantDataSet QuantDataSet { get; }
        /// <summary>Get parent row for this target compound row.</summary>
        ITargetCompoundRow GetTargetCompoundRowParent();
        /// <summary>Get the parent peak qualifier rows.</summary>
        IPeakQualifierRow[] GetQualifierPeakRows();
    }
}
