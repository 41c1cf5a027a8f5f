/*
 * Holds the inputs for finding and confirming a compound from its fragment ions: fragment
 * processing entries, a spectrum filter, an MS peak list, three double arrays, the device type,
 * and confirmation settings. Every property is an explicit implementation of ICpdFragmentDetails,
 * so callers reach them only through that interface. Each setter stores the value as given, with
 * no checks, and each getter returns the stored value. Because the class is marked Serializable,
 * objects held in the interface-typed fields must also be serializable for runtime serialization
 * to succeed.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    //Some details about the ions and spectrum to be used while finding a compound.
    public class CpdFragmentDetails : ICpdFragmentDetails
    {
        /// <summary>
        /// Arrays are kept by reference, so element changes made through one holder are seen by
        /// every other holder of the same array.
        /// </summary>
        private double[] m_FVHighE;
        private double[] m_CEHighE;
        private double[] m_xArrayMaster;
        private FragIonProcessInfo[] m_fragProcessInfoList;
        private DeviceType m_DevType;
        private bool m_bMutlipleCEs;
        private DesiredMSStorageType m_msStorageType;
        private bool m_bConfirmBasedOnAbsNum;
        private int m_numOfConfFragRequired;
        private int m_totalConsolidatedFragIons;
        private double m_confirmPercentThreshold;
        private bool m_bMolecularIonOptional;
        private bool m_bUseRefIon;
        private IBDASpecFilter m_specFilter;
        private IPeakList m_msPkList;

        /// <summary>
        /// Setter accepts null or an empty array without complaint, so consumers must handle both.
        /// </summary>
        FragIonProcessInfo[] ICpdFragmentDetails.FragIonProcessInfo
        {
            get { return m_fragProcessInfoList; }
            set { m_fragProcessInfoList = value; }
        }

        IBDASpecFilter ICpdFragmentDetails.SpecFilter
        {
            get { return m_specFilter; }
            set { m_specFilter = value; }
        }

        IPeakList ICpdFragmentDetails.MSPkList
        {
            get { return m_msPkList; }
            set { m_msPkList = value; }
        }

        double[] ICpdFragmentDetails.XArrayMaster
        {
            get { return m_xArrayMaster; }
            set { m_xArrayMaster = value; }
        }

        double[] ICpdFragmentDetails.FVHighE
        {
            get { return m_FVHighE; }
            set { m_FVHighE = value; }
        }

        double[] ICpdFragmentDetails.CEHighE
        {
            get { return m_CEHighE; }
            set { m_CEHighE = value; }
        }

        DeviceType ICpdFragmentDetails.DevType
        {
            get { return m_DevType; }
            set { m_DevType = value; }
        }

        /// <summary>
        /// Backed by the field spelled m_bMutlipleCEs.
        /// </summary>
        bool ICpdFragmentDetails.bMultipleCEs
        {
            get { return m_bMutlipleCEs; }
            set { m_bMutlipleCEs = value; }
        }

        DesiredMSStorageType ICpdFragmentDetails.MSStorageType
        {
            get { return m_msStorageType; }
            set { m_msStorageType = value; }
        }

        /// <summary>
        /// Kept separately from NumOfConfFragRequired and ConfirmPercentThreshold; nothing here
        /// ties these three values together or checks that they agree.
        /// </summary>
        bool ICpdFragmentDetails.BConfirmBasedOnAbsNum
        {
            get { return m_bConfirmBasedOnAbsNum; }
            set { m_bConfirmBasedOnAbsNum = value; }
        }

        bool ICpdFragmentDetails.bMolecularIonOptional
        {
            get { return m_bMolecularIonOptional; }
            set { m_bMolecularIonOptional = value; }
        }

        bool ICpdFragmentDetails.bUseRefIon
        {
            get { return m_bUseRefIon; }
            set { m_bUseRefIon = value; }
        }

        int ICpdFragmentDetails.NumOfConfFragRequired
        {
            get { return m_numOfConfFragRequired; }
            set { m_numOfConfFragRequired = value; }
        }

        /// <summary>
        /// Unlike FragIonProcessInfo, this count is not derived from the array and can differ from
        /// its length.
        /// </summary>
        int ICpdFragmentDetails.TotalConsolidatedFragIons
        {
            get { return m_totalConsolidatedFragIons; }
            set { m_totalConsolidatedFragIons = value; }
        }

        double ICpdFragmentDetails.ConfirmPercentThreshold
        {
            get { return m_confirmPercentThreshold; }
            set { m_confirmPercentThreshold = value; }
        }
    }
}
