using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Used to store other Data dependent params
    /// </summary>
    [ComVisible(true)]
    [ProgId("BaseDataWriter.DataDependentParams")]
    [Guid("96029479-EFAE-4c76-88E9-B13DBE434359")]
    [ClassInterface(ClassInterfaceType.AutoDual)]

    public class DataDependentParams
    {
        #region private member class
        /// <summary>
        /// Scan ids set through the properties must be at least 1, but Initialize leaves them at 0,
        /// a value the setters reject.
        /// </summary>
        private int m_DdScanId1;
        private int m_DdScanId2;
        private int m_DdScanId3;
        private double m_ParentMzOfInterest;
        private double[] m_DDParams;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public DataDependentParams()
        {
            Initialize();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="source">A DDParams object</param>
        public DataDependentParams(DataDependentParams source)
        {
            Initialize(source);
        }

        /// <summary>
        /// Set the private member class members to their default values
        /// </summary>
        public void Initialize()
        {
            m_DdScanId1 = 0;
            m_DdScanId2 = 0;
            m_DdScanId3 = 0;
            m_ParentMzOfInterest = 0;
            // Null means there are no extra params. Copies keep null rather than making an empty
            // array.
            m_DDParams = null;
        }

        /// <summary>
        /// Given a DDParams object copy all private members of the source object
        /// </summary>
        /// <param name="source">A DDParams object</param>
        public void Initialize(DataDependentParams source)
        {
            // Values are written straight to the fields, so the setter range checks do not run and
            // a 0 id copies over unchanged.
            m_DdScanId1 = source.DdScanID1;
            m_DdScanId2 = source.DdScanID2;
            m_DdScanId3 = source.DdScanID3;
            m_ParentMzOfInterest = source.ParentMzOfInterest;
            m_DDParams = null;
            // The array is copied into a new one so a clone never shares it with its source.
            if (source.m_DDParams != null)
            {
                m_DDParams = new Double[source.m_DDParams.Length]; 
                source.m_DDParams.CopyTo(m_DDParams, 0);
            }

        }

        /// <summary>
        /// makes a copy of this object
        /// </summary>
        /// <returns>returns a copy of DDParams</returns>
        public DataDependentParams Clone()
        {
            return new DataDependentParams(this);
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets the class member m_DdScanId1
        /// </summary>
        public int ParentScanId
        {
            // Uses the same storage as DdScanID1, so the value must be at least 1 here too.
            get { return DdScanID1 ; }
            set { DdScanID1 = value; }
        }

        /// <summary>
        /// Gets or sets the class member m_DdScanId1 
        /// </summary>
        public int DdScanID1
        {
            get { return m_DdScanId1; }
            set
            {
                // Example: 0 or -5 throws ArgumentOutOfRangeException and leaves the old value in
                // place. 1 is the smallest id accepted.
                if (value < 1)
                {
                    throw (new ArgumentOutOfRangeException((String)BaseUtilities.GetResourceString("InvalidScanID(1)", true))); ;

                }
                else
                {
                    m_DdScanId1 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the class member m_DdScanId2
        /// </summary>
        public int DdScanID2
        {
            get { return m_DdScanId2; }
            set
            {
                if (value < 1)
                {
                    throw (new ArgumentOutOfRangeException((String)BaseUtilities.GetResourceString("InvalidScanID(2)", true))); ;

                }
                else
                {
                    m_DdScanId2 = value;
                }
            }
        }

       /// <summary>
        /// Gets or sets the class member m_DdScanId3
       /// </summary>
        public int DdScanID3
        {
            get { return m_DdScanId3; }
            set
            {
                if (value < 1)
                {
                    throw (new ArgumentOutOfRangeException((String)BaseUtilities.GetResourceString("InvalidScanID(3)", true))); ;

                }
                else
                {
                    m_DdScanId3 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the class member m_ParentMzOfInterest
        /// </summary>
        public double ParentMzOfInterest 
        {
            get { return m_ParentMzOfInterest; }
            set { m_ParentMzOfInterest = value; }
        }

        /// <summary>
        /// Gets or sets the class member m_DDParams
        /// </summary>
        public double[] DDOtherParams
        {
            // The getter and setter share the array reference, so changes the caller makes through
            // it show up in this object. Only Clone and the copy constructor make a separate
            // array.
            get { return m_DDParams; }
            set { m_DDParams = value; }
        }
        #endregion
    }
}
