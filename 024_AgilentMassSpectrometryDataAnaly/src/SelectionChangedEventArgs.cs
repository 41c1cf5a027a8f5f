using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Summary description for SelectionChangedEventArgs.
	/// </summary>
	public class SelectionChangedEventArgs: EventArgs
	{
        #region Private Variables
        private IDataItem[] m_SelectedItems;
        #endregion

        #region Constructor
		/// <summary>
        /// Constructor to create an  Args object
		/// </summary>
		public SelectionChangedEventArgs(IDataItem[] items)
		{
			// The array is stored as given, without a copy; changes by the caller show through
			// SelectedItems.
			m_SelectedItems = items;
		}
        #endregion

        #region Properties
        /// <summary>
        ///Gets an array of SelectedItems 
		/// Gets the interface item representing the selected item
		/// </summary>
        public IDataItem[] SelectedItems { get { return m_SelectedItems; } }
        #endregion
	}
}
