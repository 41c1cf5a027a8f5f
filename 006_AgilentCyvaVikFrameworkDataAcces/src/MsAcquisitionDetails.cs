namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System;

    /// <summary>
    /// Most commonly used prerun acquisition parameters for MS signals.
    /// </summary>
    public class MsAcquisitionDetails : IMsAcquisitionDetails
    {
        /// <summary>
        /// Default constructor which will call MsAcquisitionDetails(IonizationMode.Unspecified, 
        /// IonPolarity.Unassigned, MsScanType.Unspecified, MsLevel.MS, 0, false, 0)
        /// </summary>
        public MsAcquisitionDetails()
        {
            // These are the defaults the three-argument constructor starts from before it
            // overwrites mode, polarity and scan type.
            this.IonizationMode = IonizationMode.Unspecified;
            this.IonPolarity = IonPolarity.Unassigned;
            this.MsScanType = MsScanType.Unspecified;
            this.CollisionEnergy = 0;
            this.FragmentorIsDynamic = false;
            this.FragmentorVoltage = 0;
            this.MsLevels = MsLevel.MS;
        }

        /// <summary>
        /// Useful constructor which will call MsAcquisitionDetails(ionizationMode, ionPolarity, 
        /// msScanType, MsLevel.MS, 0, false, 0)
        /// </summary>
        /// <param name="ionizationMode">Ionization mode used for type of scan defined by MsScanType.</param>
        /// <param name="ionPolarity">Ionization polarity used for type of scan defined by MsScanType.</param>
        /// <param name="msScanType">Type of scan.</param>
        public MsAcquisitionDetails(IonizationMode ionizationMode, IonPolarity ionPolarity, MsScanType msScanType) :
            this()
        {
            // Collision energy, fragmentor settings and MS level keep their defaults from this().
            this.IonizationMode = ionizationMode;
            this.IonPolarity = ionPolarity;
            this.MsScanType = msScanType;
        }

        /// <summary>
        /// Actual collision energy used in basic signal acquisition.
        /// </summary>
        public double CollisionEnergy { get; set; }

        /// <summary>
        /// Fragmentor typically is a combination of explicit value and whether the 
        /// value is dynamic during acquisition.
        /// </summary>
        public bool FragmentorIsDynamic { get; set; }

        /// <summary>
        /// Fragmentor typically is a combination of explicit value and whether the 
        /// value is dynamic during acquisition.
        /// </summary>
        public double FragmentorVoltage { get; set; }

        /// <summary>
        /// Ionization polarity used for type of scan defined by MsScanType.
        /// </summary>        
        public IonPolarity IonPolarity { get; set; }

        /// <summary>
        /// Ionization mode used for type of scan defined by MsScanType.
        /// </summary>        
        public IonizationMode IonizationMode { get; set; }

        /// <summary>
        /// For multi-stage acquisition. All basic signals within the file are effectively
        /// of the same ms level and hence the same combination of 
        /// parent and product ions.
        /// </summary>        
        public MsLevel MsLevels { get; set; }

        /// <summary>
        /// Different acquisition modes
        ///     TIC - total ion exists and can be extracted.
        ///     TIC_XIC - total ion only supports xic extraction.
        ///     Extracted - no total ion, only extracted ion currents can be extracted
        /// </summary>        
        public MsScanType MsScanType { get; set; }
    }
}
