/*
 * A spectrum with an MS description, profile flag, actuals, threshold and selection ions;
 * CompatibleSpectrum returns one spectrum given candidates and AssertIsCompatible checks a single
 * candidate.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMassSpectrum : ISpectrum
    {
        new IMassSpecDescription Description { get; }
        new IMassSpectrum Clone();
        bool IsProfile { get; }
        IMSActualsInfo MSActualsInfo { get; set; }
        double Threshold { get; set; }
        List<double> SelectionIons { get; set; }
        IMassSpectrum CompatibleSpectrum(IMassSpectrum[] candidates);
        void AssertIsCompatible(IMassSpectrum candidate);
    }
}
