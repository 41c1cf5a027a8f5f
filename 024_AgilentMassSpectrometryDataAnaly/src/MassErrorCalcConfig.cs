/*
 * Keeps the process-wide mass error calculation mode, which starts as Undefined and follows the
 * last algorithm configuration passed in. In BioConfirm, GetMassErrorCalConfig reports Standard
 * whatever was set.
 */
using Agilent.TechnicalApplications.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class MassErrorCalcConfig
    {
        static MassErrorCalculation s_config = MassErrorCalculation.Undefined;
        static readonly bool s_isBioConfirm;

        static MassErrorCalcConfig()
        {
            s_config = MassErrorCalculation.Undefined;
            s_isBioConfirm = AppFeatureConfig.IsBioconfirm();
        }

        public static void SetMassErrorCalcConfig(IPSetAlgorithmConfiguration psetAlgoConfig)
        {
            s_config = psetAlgoConfig.MassErrorCalculation;
        }

        public static MassErrorCalculation GetMassErrorCalConfig()
        {
            return (s_isBioConfirm ? MassErrorCalculation.Standard : s_config);
        }
    }

}
