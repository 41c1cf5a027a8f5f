namespace Agilent.CyvaVik.RawData
{
    using System;

    /// <summary>
    /// Injection level meta data common to GC and LC contracts.
    /// </summary>
    public class InjectionAcquisitionMetadata
    {
        /// <summary>Initializes a new instance of the <see cref="InjectionAcquisitionMetadata"/> class.</summary>
        public InjectionAcquisitionMetadata()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InjectionAcquisitionMetadata"/> class.
        /// </summary>
        /// <param name="location">Instrument location string.</param>
        /// <param name="sequenceLine">Sequence line number</param>
        /// <param name="replicate">Replicate number.</param>
        /// <param name="sampleName">Sample name.</param>
        /// <param name="runOperator">Run operator.</param>
        /// <param name="barcode">Barcode.</param>
        /// <param name="runDateTime">Run start date and time.</param>
        /// <param name="injectionSource">Injection source.</param>
        /// <param name="injectionVolume">Injection volume.</param>
        /// <param name="injectionVolumeUnits">Injection volume units.</param>
        /// <param name="acquisitionMethod">Method name.</param>
        public InjectionAcquisitionMetadata(
            string location,
            short sequenceLine,
            short replicate,
            string sampleName,
            string runOperator,
            string barcode,
            DateTime runDateTime,
            string injectionSource,
            double injectionVolume,
            string injectionVolumeUnits,
            string acquisitionMethod)
        {
            // Values are stored as given, without checks; the parameterless constructor leaves
            // strings null, numbers 0 and RunDateTime at DateTime.MinValue.
            this.Location = location;
            // Both numbers are short, limited to -32768 to 32767; no lower bound is enforced here.
            this.SequenceLine = sequenceLine;
            this.Replicate = replicate;
            this.SampleName = sampleName;
            this.RunOperator = runOperator;
            this.Barcode = barcode;
            // Stored with its DateTimeKind unchanged; no conversion to local time or UTC takes
            // place.
            this.RunDateTime = runDateTime;
            this.InjectionSource = injectionSource;
            // The volume carries no unit; it is only meaningful together with
            // InjectionVolumeUnits, e.g. 5.0 with "µl".
            this.InjectionVolume = injectionVolume;
            this.InjectionVolumeUnits = injectionVolumeUnits;
            this.AcquisitionMethod = acquisitionMethod;
        }

        /// <summary>Gets or sets the storage slot or inlet location identifier.</summary>
        public string Location { get; set; }

        /// <summary>Gets or sets the sequence line number (1 or greater)</summary>
        public short SequenceLine { get; set; }

        /// <summary>Gets or sets the replicate number of this acquisition.</summary>
        public short Replicate { get; set; }

        /// <summary>Gets or sets the name of the sample.</summary>
        public string SampleName { get; set; }

        /// <summary>Gets or sets the name of the operator who started the acquisition run.</summary>
        public string RunOperator { get; set; }

        /// <summary>Gets or sets the sample barcode at time of acquisition.</summary>
        public string Barcode { get; set; }

        /// <summary>Gets or sets the date and time of the start of the acquisition run.</summary>
        public DateTime RunDateTime { get; set; }

        /// <summary>Gets or sets the acquisition method name.</summary>
        public string AcquisitionMethod { get; set; }

        /// <summary>Gets or sets the injection source</summary>
        public string InjectionSource { get; set; }

        /// <summary>Gets or sets the volume of the injected sample.</summary>
        public double InjectionVolume { get; set; }

        /// <summary>Gets or sets the units for the reported injection volume.</summary>
        public string InjectionVolumeUnits { get; set; }
    }
}
