// Stands in for the data-system base type CoreList (shared BaseCommon assembly): the list behind ICoreList.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class CoreList<T> : List<T>, ICoreList<T>
    {
        public CoreList()
        {
        }

        public CoreList(IEnumerable<T> items)
            : base(items)
        {
        }

        public ICoreList<T> Clone()
        {
            return new CoreList<T>(this);
        }
    }
}
