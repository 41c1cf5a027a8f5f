// Stands in for the Quant core data type Transition: one MRM transition, precursor and product m/z.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class Transition
    {
        public Transition(double precursorMz, double productMz)
        {
            PrecursorMz = precursorMz;
            ProductMz = productMz;
        }

        public double PrecursorMz { get; private set; }
        public double ProductMz { get; private set; }
    }
}
