// Stands in for the data-system base list contract (shared BaseCommon assembly).
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICoreList<T> : IList<T>
    {
        ICoreList<T> Clone();
    }
}
