/*
 * Holds mass-spec settings that the chromatogram and spectrum extraction parameter classes carry
 * as their MsExtractionParameters property, each starting out as unspecified, unassigned or zero.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    public class MsExtractionParameters
    {
        public MsExtractionParameters()
        {
            this.MSScanType = MsScanType.Unspecified;
            IonPolarity = IonPolarity.Unassigned;
            this.FragmentorVoltage = 0;
            this.CollisionEnergy = 0;
            this.IonizationMode = IonizationMode.Unspecified;
        }

        public double CollisionEnergy { get; set; }

        public double FragmentorVoltage { get; set; }

        public IonPolarity IonPolarity { get; set; }

        public IonizationMode IonizationMode { get; set; }

        /// <summary>
        /// Spelled MSScanType here, unlike the MsScanType property of MsAcquisitionDetails.
        /// </summary>
        public MsScanType MSScanType { get; set; }
    }
}
