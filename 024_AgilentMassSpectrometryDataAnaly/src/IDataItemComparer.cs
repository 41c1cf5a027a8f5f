using System.Collections.Generic;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Custom comparer class for IDataItem. 
    /// </summary>
    public class IDataItemComparer : ResultAttributeComparer, 
        IComparer<IDataItem>
    {

        #region| Constructor / Destructor |
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="attr">Sorting attribute.</param>
        /// <param name="sortDir">Sorting Direction.</param>
        public IDataItemComparer(ResultAttribute attr, SortDirection sortDir)
            :base(attr,sortDir)
        {
        
        }
        #endregion

        #region IComparer<IDataItem> Members

        /// <summary>
        /// Compare method.
        /// </summary>
        /// <param name="x">IDataItem to be compare.</param>
        /// <param name="y">IDataItem to be compare.</param>
        /// <returns></returns>
        int IComparer<IDataItem>.Compare(IDataItem x, IDataItem y)
        {
            // Items whose DataObj is not IResultAttributes reach the base comparison as null.
            IResultAttributes xAttr = x.DataObj as IResultAttributes;
            IResultAttributes yAttr = y.DataObj as IResultAttributes;

            // Sort attribute and direction come from the constructor through the base
            // IResultAttributes comparison.
            return ((IComparer<IResultAttributes>)this).Compare(xAttr, yAttr); 
        }

        #endregion
    }
}
