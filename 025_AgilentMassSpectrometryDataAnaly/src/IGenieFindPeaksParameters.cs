using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region IGenieFindPeaksParamters interface

    /// <summary>GenieFindPeaks related parameters that exeed
    /// the scope of ordinary IFindPeaksParameters.</summary>
    public interface IGenieFindPeaksParameters : IFindPeaksParameters
    {
        /// <summary>PSetGenieIntegrator provides the parameters that
        /// RS (Integrator via Genie) uses, and the configuration
        /// defaults for each channel, converted into a timed event
        /// collection.</summary>
        IPSetGenieIntegrator Parameters { get; set; }

        /// <summary>Provides peak height and/or area threshold
        /// levels for eliminating low peaks.</summary>
        IPSetPeakFilter Filter { get; set; }

        /// <summary>Restricts peaks to the specific retention
        /// time ranges provided.</summary>
        IPSetRangeCollection TimeRangeRestrictions { get; set; }
    }
    #endregion

}
