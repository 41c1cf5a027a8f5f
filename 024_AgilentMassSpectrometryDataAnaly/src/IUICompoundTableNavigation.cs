using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUICompoundTableNavigation.
    /// </summary>
    public interface IUICompoundTableNavigation
    {
        // Public events specific to the UICompoundTableNavigation class.

        event UIFragmentIonChangeHighlightEventHandler FragmentIonChangeHighlight;

        /// <summary>
        /// Raised after the row filter on the compound table changes, so listeners can refresh the
        /// compound navigation state.
        /// </summary>
        event System.EventHandler AfterRowFilterChangedEvent;

        #region Methods
        /// <summary>
        /// Go to the next compound.
        /// </summary> 
        void NextCompound();

        /// <summary>
        /// Go to the previous compound.
        /// </summary> 
        void PreviousCompound();

        /// <summary>
        /// Check if the next compound is available
        /// </summary>
        bool IsNextCompoundAvailable { get; }

        /// <summary>
        /// Check if the previous compound is available
        /// </summary>
        bool IsPreviousCompoundAvailable { get;}

        /// <summary>
        /// Get the index of the next compound index.
        /// </summary>
        int NextCompoundIndex { get; }

        /// <summary>
        /// Select next compound according to index(index is the current compound data set index).
        /// </summary>
        /// <param name="index">index must be less than the element number of the compound list.</param> 
        void SelectCompoundIndex(int index);

        #endregion Methods

        #region Properties

        /// <summary>
        /// custom filters applied through category dialog (this is only disclosed for testing purpose for now.)
        /// </summary>
        IParameterSet CustomCategoryDetails { get; set; }
        
        #endregion

    }
}
