/*
 * A data source that also carries a settable import title.
 */
using Agilent.MassSpectrometry.XmlHandling;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IImpDataSource : IDataSource
    {
        string ImportTitle { get; set; }
    }
}
