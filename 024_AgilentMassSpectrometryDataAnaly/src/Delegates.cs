/*
 * Two distinct delegate types with one signature: given a feature config and a parameter set, each
 * returns a bool.
 */
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    public delegate bool AppFeatureConfigInitializeDelegate(IAppFeatureConfig featureConfig, IParameterSet pset);

    public delegate bool AppFeatureConfigChangeDelegate(IAppFeatureConfig featureConfig, IParameterSet pset);
}
