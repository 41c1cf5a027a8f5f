// Stands in for the data-system class AlgorithmInfo (BaseDataAccess): which algorithm, in which variation and version,
// with which parameter sets, made a data object.
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class AlgorithmInfo : IAlgorithmInfo
    {
        public AlgorithmInfo(string name, string variationName, string version, string author, List<IParameterSet> parameterSets)
        {
            Name = name;
            VariationName = variationName;
            Version = version;
            Author = author;
            ParameterSets = parameterSets ?? new List<IParameterSet>();
        }

        public string Name { get; private set; }
        public string VariationName { get; private set; }
        public string Version { get; private set; }
        public string Author { get; private set; }
        public List<IParameterSet> ParameterSets { get; private set; }
        public SpectrumExtractDetails SpectrumDetails { get; set; }

        public IAlgorithmInfo Clone()
        {
            return new AlgorithmInfo(Name, VariationName, Version, Author, new List<IParameterSet>(ParameterSets)) { SpectrumDetails = SpectrumDetails };
        }

        object System.ICloneable.Clone() { return Clone(); }
    }
}
