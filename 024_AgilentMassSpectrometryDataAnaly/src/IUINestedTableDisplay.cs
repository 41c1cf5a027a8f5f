namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUINestedTableDisplay.
    /// </summary>
    public interface IUINestedTableDisplay
    {
        //- properties

        /// <summary>
        /// Stores the row nesting orientation.  (Nest Compound Tables Horizontally or Vertically)
        /// True = Horizontally, False = Vertically.
        /// </summary>
        bool NestHorizontally {get; set;}

        //- methods

        /// <summary>
        /// Expands the selected rows to show the sub-rows.
        /// </summary>
        /// <param name="allRows">if true expands all rows, if false expands just the selected rows</param>
        void ExpandRows(bool allRows);

        /// <summary>
        /// Expands the rows and sets the visible sub-levels of the table to the level specified.
        /// </summary>
        void ShowLevel(int level);

        /// <summary>
        /// Collapses the     (closes) the selected rows to hide the sub-rows.
        /// </summary>
        void CollapseRows(bool allRows);

        /// <summary>
        /// Retrieves the  current setting values of the visible columns for all nested levels displayed by the DATable object.
        /// </summary>
        /// <returns>array of jagged array of strings</returns>
        string[][] VisibleNestedColumns();

        /// <summary>
        /// Retrieves the  current setting values of the sorted columns for all nested levels displayed by the DATable object.
        /// </summary>
        /// <returns>array of jagged array of SortedTableColumns[]</returns>
        SortedTableColumns[][] SortedNestedColumns();

        /// <summary>
        /// Update the rows on the current Datable.
        /// </summary>
        /// <remarks>
        /// This is a useful method in a situation where the data in the IDataItem for this
        /// Datable has changed externally and you want to update the current Datable to
        /// match that external change.
        /// </remarks>
        void UpdateRows();
    }
}
