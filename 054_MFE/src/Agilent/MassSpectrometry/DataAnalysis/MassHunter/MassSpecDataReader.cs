using System.Linq;
using Mfe;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;


namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    /// <summary>
    /// This class holds the metadata describing an acquired set of spectra.
    /// </summary>
    /// 
    public class SpectrumSetMetadata
    {
        public enum MSInstrumentType
        {
            Unknown = 0,
            TOF = 1,
            QTOF = 2,
            IonTrap = 3,
            QUAD = 4,
            QQQ = 5,
        };

        public enum MSSourceType
        {
            Unkonwn = 0,
            MALDI = 1,
            ESI = 2,
            EI = 3,
        };

        public enum MSPolarity
        {
            Unknown = 0,
            Positive = 1,
            Negative = 2
        };

        /// <summary>
        /// The calibrated time range is in nanoseconds, while the acquisition range is in m/z.
        /// </summary>
        public double MinCalibratedTimeRangeInNS;
        public double MaxCalibratedTimeRangeInNS;
        public double MinAcqMZ;
        public double MaxAcqMZ;
        public float MZBinWidthInNS;
        public MSInstrumentType InstrumentType;
        public MSSourceType SourceType;
        public MSPolarity Polarity;
        public string InstrumentVersion;
        public int CalibCoeffecientCount;
    }
 
}

namespace Definitions
{
    /// <summary>
    /// this class defines how to convert from units to units, eg, from counts to volume etc
    /// </summary>
    public class UnitConversion
    {
        /// <summary>
        /// This is the number of seconds in a minute, used to convert retention times between
        /// minutes and seconds.
        /// </summary>
        public const float RetentionTime = 60; // unit: sec/ minutes
        // I don't know why countes came out very small initially. Now to fix that will 
        // require calibration of all the methods that have been built. So I created a
        // boolean that can be set.

        static private readonly float m_volume = 10000f;
        static private bool m_oldVolumeScaling = false;
        static public float Volume
        { 
            // Returns the factor 10000 only when old scaling is on. Otherwise the factor is 1, so
            // volume is left unscaled.
            get { return (m_oldVolumeScaling ? m_volume : 1f); }
        }
        /// <summary>
        /// This is static, so setting it changes Volume for every caller in the process.
        /// </summary>
        static public bool UseOldVoluemScaling 
        {
            get { return m_oldVolumeScaling; }
            set { m_oldVolumeScaling = value; }
        }            
    }
}
