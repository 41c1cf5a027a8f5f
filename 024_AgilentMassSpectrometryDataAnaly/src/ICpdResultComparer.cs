using System.Collections.Generic;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// ICompoundResult comparer class. 
    /// </summary>
    public class ICpdResultComparer :ResultAttributeComparer,
        IComparer<ICpdResult>
    {
        #region | Constructor / Destructor |
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="sortDir"></param>
        public ICpdResultComparer(ResultAttribute attr, SortDirection sortDir)
            :base(attr,sortDir)
        {
        
        }
        #endregion

        #region IComparer<ICpdResult> Members

        /// <summary>
        /// Compare method. 
        /// </summary>
        /// <param name="x"> ICpdResult to be compared.</param>
        /// <param name="y"> ICpdResult to be compared.</param>
        /// <returns></returns>
        int IComparer<ICpdResult>.Compare(ICpdResult x, ICpdResult y)
        {
            // Results are ordered by their Compound's attributes, not by the result itself.
            IResultAttributes xAttr = x.Compound;
            IResultAttributes yAttr = y.Compound;

            // Sort attribute and direction come from the constructor through the base comparison.
            return ((IComparer<IResultAttributes>)this).Compare(xAttr, yAttr);
        }

        #endregion
    }
}
