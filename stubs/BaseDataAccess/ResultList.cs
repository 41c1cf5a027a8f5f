// Stands in for the data-system data-access class ResultList (BaseDataAccess): the results attached to a data
// object, which hold the peak list the object's PeakList attaches (PeakUtilities reads the peaks from here).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ResultList : IResultList
    {
        private readonly FXDataBase owner;

        public ResultList(FXDataBase owner) { this.owner = owner; }

        public IResult ResultOfType(Type resultType)
        {
            IResult peaks = owner.PeakList as IResult;
            return peaks != null && resultType.IsInstanceOfType(peaks) ? peaks : null;
        }

        /// <summary>Detaches the results (the peak list) from the data object.</summary>
        public void Clear() { owner.PeakList = null; }
    }
}
