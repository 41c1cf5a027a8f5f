/*
 * Exposes data set cloning and copying, plus creation of peak rows.
 */
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   public interface IQuantDataSet
   {
      DataSet Clone();
      DataSet Copy();

      IPeakRow NewPeakRow();
   }
}
