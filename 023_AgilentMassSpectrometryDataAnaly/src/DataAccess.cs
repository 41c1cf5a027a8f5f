using System;

namespace Agilent.MassSpectrometry.DataAnalysis.DataAccess
{
    /// <summary>
    /// Reports one step of a long read: its stage, a text and the progress in percent.
    /// </summary>
    public delegate void FunctionProgressEventHandler(ProgressStage stage, string message, int progress);

    /// <summary>
    /// The Qual data-access facade: opens a data file through the raw-data reader (BDADataAccess) and
    /// hands chromatogram and spectrum reads to ChromatogramInfo and SpectrumInfo, with the units of
    /// UnitConverterMgr. Long reads report their progress through FunctionProgress and stop early once
    /// CancelIndicator.Cancel is set.
    /// </summary>
    public class DataAccess : DisposableBase
    {
        private BDADataAccess m_BaseDataAccess;
        private UnitConverterMgr m_UnitConverterMgr;
        private ChromatogramInfo m_ChromatogramInfo;
        private SpectrumInfo m_SpectrumInfo;

        public DataAccess()
        {
            BDAEventSink = new BDAEventSink();
            CancelIndicator = new CancelIndicator();
        }

        public event FunctionProgressEventHandler FunctionProgress;

        public BDAEventSink BDAEventSink { get; private set; }

        public CancelIndicator CancelIndicator { get; private set; }

        /// <summary>Opens the .d folder; a file opened before is closed first.</summary>
        public bool OpenDataFile(string dataFileName)
        {
            CloseDataFile();
            BDADataAccess reader = new BDADataAccess();
            reader.OpenDataFile(dataFileName);
            m_BaseDataAccess = reader;
            m_UnitConverterMgr = new UnitConverterMgr();
            m_ChromatogramInfo = new ChromatogramInfo(this, m_BaseDataAccess, m_UnitConverterMgr);
            m_SpectrumInfo = new SpectrumInfo(m_BaseDataAccess, m_UnitConverterMgr);
            // The scan times of the file: the read objects carry them and the units are converted with them.
            IAcqMetaData acqMetaData = reader.AcquisitionMetaData;
            m_UnitConverterMgr.AcquisitionMetaData = acqMetaData;
            m_ChromatogramInfo.AcquisitionMetaData = acqMetaData;
            m_SpectrumInfo.AcquisitionMetaData = acqMetaData;
            return true;
        }

        public void CloseDataFile()
        {
            if (m_ChromatogramInfo != null)
                m_ChromatogramInfo.Dispose();
            if (m_SpectrumInfo != null)
                m_SpectrumInfo.Dispose();
            if (m_UnitConverterMgr != null)
                m_UnitConverterMgr.Dispose();
            m_ChromatogramInfo = null;
            m_SpectrumInfo = null;
            m_UnitConverterMgr = null;
            m_BaseDataAccess = null;
        }

        /// <summary>The units the read objects are converted to.</summary>
        public void SetUnitValue(IPSetUnits psetUnits)
        {
            OpenReader();
            m_UnitConverterMgr.SetUnitValue(psetUnits);
        }

        public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet)
        {
            OpenReader();
            if (extractParamSet == null)
                throw new ArgumentNullException(Resources.PSetExtractChrom_Object);
            return m_ChromatogramInfo.ReadChromatogram(extractParamSet, excludeParamSet);
        }

        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum)
        {
            OpenReader();
            return m_SpectrumInfo.ReadSpectrum(psetSpectrum);
        }

        internal void NotifyFunctionProgress(ProgressStage stage, string message, int progress)
        {
            FunctionProgressEventHandler handler = FunctionProgress;
            if (handler != null)
                handler(stage, message, progress);
        }

        private void OpenReader()
        {
            if (m_BaseDataAccess == null)
                throw new InvalidOperationException("No data file is open.");
        }

        protected override void Cleanup()
        {
            CloseDataFile();
            base.Cleanup();
        }
    }
}
