using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Used to describe a spectrum.
	/// </summary>
    [ProgId("BaseDataWriter.SpectrumParams")]
	[Guid("978B8905-F83E-4e21-AEDE-CF1ACF6B8339")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class SpectrumParams
	{
	#region private class members
        /// <summary>
        /// The format id is also the key when a ScanDetails stores this object, so two spectra of
        /// one scan cannot share an id.
        /// </summary>
        private int m_SpectrumFormatId;
        private long m_SpectrumOffset;
        private int m_ByteCount;
        private int m_PointCount;
        private double m_MinX;
        private double m_MaxX;
        private double m_MinY;
        private double m_MaxY;
        private int m_UncompressedByteCount;
        private int m_OneDataRangeDeltaYOffset;
        private double m_MeasuredNoise;

        /// <summary>
        /// Each flag records whether the matching optional value is present. The values themselves
        /// default to 0, so a zero value alone does not show whether it was set. The flags are
        /// internal and are not part of the COM interface.
        /// </summary>
        private bool m_IsExistsUncompressedByteCount;
        private bool m_IsExitsMeasuredNoise;
        private bool m_IsExitsDeltaYOffset; 
	#endregion
        /// <summary>
        /// constructor
        /// </summary>
        public SpectrumParams()
        {
            Initialize();
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="source"> source</param>
        public SpectrumParams(SpectrumParams source)
        {
            Initialize(source);
        }

        /// <summary>
        /// set all private  class members to their default value
        /// </summary>
        public void Initialize()
        {
            m_SpectrumFormatId = 0;
            m_SpectrumOffset = 0;
            m_ByteCount = 0;
            m_PointCount = 0;
            m_MinX = 0.0;
            m_MaxX = 0.0;
            m_MinY = 0.0;
            m_MaxY = 0.0;
            m_UncompressedByteCount = 0;
            m_OneDataRangeDeltaYOffset = 0;
            m_MeasuredNoise = 0.0;
            m_IsExistsUncompressedByteCount = false;
            m_IsExitsMeasuredNoise = false;
            m_IsExitsDeltaYOffset = false;
        }

        /// <summary>
        /// Given a SpectrumParams object copy all private members of the source object
        /// </summary>
        /// <param name="source">A SpectrumParams object</param>
        public void Initialize(SpectrumParams source)
        {
            // A null source throws NullReferenceException on the first read.
            m_SpectrumFormatId = source.SpectrumFmtId;
            m_SpectrumOffset = source.SpectrumOffset;
            m_ByteCount = source.ByteCount;
            m_PointCount = source.PointCount;
            m_MinX = source.MinX;
            m_MaxX = source.MaxX;
            m_MinY = source.MinY;
            m_MaxY = source.MaxY;
            m_UncompressedByteCount = source.UncompressedByteCount ;
            m_OneDataRangeDeltaYOffset = source.OneDataRangeDeltaYOffset;
            m_MeasuredNoise  = source.MeasuredNoise;

            // The presence flags are copied along with the values, so a clone reports the same
            // optional fields as present as its source does.
            m_IsExistsUncompressedByteCount = source.IsUncompressedBytesPresent;
            m_IsExitsMeasuredNoise = source.IsMeasuredNoisePresent;
            m_IsExitsDeltaYOffset = source.IsDeltaYOffsetPresent;   
        }

        /// <summary>
        /// makes a copy of this object
        /// </summary>
        /// <returns>returns a copy of SpectrumParams</returns>
        public SpectrumParams Clone()
        {
            // All fields are value types, so this copy shares no state with the original.
            return new SpectrumParams(this);
        }
        #region Public Properties

        /// <summary>
        /// Checks or sets is Exists Uncompressed Byte Count
        /// </summary>
        [ComVisible(false) ]
        internal bool IsUncompressedBytesPresent
        {
            get { return m_IsExistsUncompressedByteCount; }
            set { m_IsExistsUncompressedByteCount = value; }
        }

        /// <summary>
        /// Checks or sets OneDataRange Measured Noise
        /// </summary>
        [ComVisible(false) ]
        internal bool IsMeasuredNoisePresent
        {
            get { return m_IsExitsMeasuredNoise; }
            set { m_IsExitsMeasuredNoise = value; }
        }

        /// <summary>
        /// Checks or sets if OneDataRange Delta Y Offset 
        /// </summary>
        [ComVisible(false) ]
        internal bool IsDeltaYOffsetPresent
        {
            get { return m_IsExitsDeltaYOffset; }
            set { m_IsExitsDeltaYOffset = value; }
        }

        /// <summary>
        /// gets or sets the class member m_OneDataRangeDeltaYOffset
        /// </summary>
        [ComVisible(false) ]
        internal Int32 OneDataRangeDeltaYOffset
        {
            get { return m_OneDataRangeDeltaYOffset; }
            set { m_OneDataRangeDeltaYOffset = value; }
        }

        /// <summary>
        /// gets or sets the class member m_SpectrumOffset
        /// </summary>
        public long SpectrumOffset
        {
            get { return m_SpectrumOffset; }
            set { m_SpectrumOffset = value; }
        }

        /// <summary>
        /// gets or sets the class member m_ByteCount
        /// </summary>
        public Int32 ByteCount
        {
            get { return m_ByteCount; }
            set { m_ByteCount = value; }
        }

        /// <summary>
        /// gets or sets the class member m_PointCount
        /// </summary>
        public Int32 PointCount
        {
            // ScanDetails.GetSpectraPoints returns this value, and returns 0 when no spectrum with
            // the id exists.
            get { return m_PointCount; }
            set { m_PointCount = value; }
        }

        /// <summary>
        /// gets or sets the class member m_SpectrumFormatId
        /// </summary>
        public int SpectrumFmtId
        {
            // After this object is added to a ScanDetails, changing the id does not change the key
            // it is stored under there.
            get { return m_SpectrumFormatId; }
            set { m_SpectrumFormatId = value; }
        }

        /// <summary>
        /// gets or sets the class member m_MinX
        /// </summary>
        public double MinX
        {
            get { return m_MinX; }
            set { m_MinX = value; }
        }

        /// <summary>
        /// gets or sets the class member m_MaxX
        /// </summary>
        public double MaxX
        {
            get { return m_MaxX; }
            set { m_MaxX = value; }
        }
        /// <summary>
        /// gets or sets thw class member m_MinY
        /// </summary>
        public double MinY
        {
            get { return m_MinY; }
            set { m_MinY = value; }
        }
        /// <summary>
        /// gets or sets the class member m_MaxY
        /// </summary>
        public double MaxY
        {
            get { return m_MaxY; }
            set { m_MaxY = value; }
        }
        /// <summary>
        /// gets or sets the class member m_UncompressedByteCount
        /// </summary>
        public Int32 UncompressedByteCount
        {
            get { return m_UncompressedByteCount; }
            set { m_UncompressedByteCount = value; }
        }
        /// <summary>
        /// gets or sets the class member m_MeasuredNoise
        /// </summary>
        public double MeasuredNoise
        {
            get { return m_MeasuredNoise; }
            set { m_MeasuredNoise = value; }
        }
        #endregion
	  
	}
}
