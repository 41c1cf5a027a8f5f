using System;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntityLibSpec is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntityLibSpec : IRptEntitySpec
    {
        Nullable<int> LibID { get; set; }

        ISpectrum TgtSpectrum { get; set; }

        ISpectrum LibrarySpectrum { get; set; }
    }
#endif

    /// <summary>
    /// Library spectrum entity holding both the target spectrum and the library spectrum for
    /// comparison.
    /// </summary>
    public class RptEntityLibSpec : RptEntitySpec, IRptEntityLibSpec
    {
        private Nullable<int> m_libId;
        private ISpectrum m_tgtSpectrum;
        private ISpectrum m_librarySpectrum;

        public RptEntityLibSpec()
        {
            m_libId = null;
            m_tgtSpectrum = null;
            m_librarySpectrum = null;
        }

        /// <summary>
        /// Both spectra are shared references; only the RptEntitySpec part clones its peak list.
        /// </summary>
        public RptEntityLibSpec(RptEntityLibSpec src): base(src)
        {
            m_libId = src.m_libId;
            m_tgtSpectrum = src.m_tgtSpectrum;
            m_librarySpectrum = src.m_librarySpectrum;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntityLibSpec(this);
        }

        Nullable<int> IRptEntityLibSpec.LibID { get => m_libId; set => m_libId = value; }

        ISpectrum IRptEntityLibSpec.TgtSpectrum { get => m_tgtSpectrum; set => m_tgtSpectrum = value; }

        ISpectrum IRptEntityLibSpec.LibrarySpectrum { get => m_librarySpectrum; set => m_librarySpectrum = value; }
    }
}
