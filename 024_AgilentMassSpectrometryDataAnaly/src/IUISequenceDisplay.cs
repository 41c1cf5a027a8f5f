using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUISequenceDisplay.
    /// </summary>
    public interface IUISequenceDisplay
    {
        /// <summary>
        /// Public event when the selected sequence definition changes for a IUISequenceDisplay.
        /// </summary>
        event UISelectedSequenceDefintionChangedEventHandler ChangeSelectedSequenceDefintionEvent;

        /// <summary>
        /// Public event when a link dialog is to be launched from the
        /// right mouse button tear off menu strip.
        /// </summary>
        event UIShowLinkDialogEventHandler ShowLinkDialogEvent;

        /// <summary>
        /// Public event for flag that compoundLib editor button has been pressed
        /// </summary>
        event System.EventHandler MethodEditorButtonPressed;

        /// <summary>
        /// Gets the DataItem property of the IUISequenceDisplay object.
        /// </summary>
        IDataItem DataItem { get; }

        /// <summary>
        /// Gets the DataItem property of the IUISequenceDisplay object.
        /// </summary>
        List<IDataItem> DataItem1 { get; }

        /// <summary>
        /// Gets the Compound List used for the compoundLib Compound Editor.
        /// </summary>
        List<IDataItem> CompoundList { get; }

        /// <summary>
        /// Gets or sets the DataView for a IUISequenceDisplay.
        /// </summary>
        DataView AppendFileName { get; set; }


        /// <summary>
        /// Gets or sets the CurrentSequence (or named-sequence) for a IUISequenceDisplay.
        /// </summary>
        string CurrentSequence { get; set; }

        /// <summary>
        /// Gets the CurrentSequenceDefintion (or ParameterSet defintion) for a IUISequenceDisplay.
        /// </summary>
        IParameterSet CurrentSequenceDefinition { get; }

        /// <summary>
        /// gets or sets the CurrentChain property (or selected chain) for IUISequenceDisplay.
        /// </summary>
        int CurrentChain { get; set; }

        /// <summary>
        /// gets or sets the DialogSettings DataItem property (or settings) for a IUISequenceDisplay.
        /// </summary>
        IDataItem DialogSettingsDataItem { get; set; }

        /// <summary>
        /// gets or sets the DefineLinkMode (to allow link creation) 
        /// </summary>
        bool DefineLinkMode { get; set; }

        #region Menus

        /// <summary>
        /// Performs the specified modification.
        /// </summary>
        /// <param name="action">current modification action</param>
        /// <returns>true if success</returns>
        bool Modifications(BioAnnotationAction action);

        /// <summary>
        /// Performs the of the Select Link menu operation.
        /// </summary>
        /// <param name="action">current modification action</param>
        /// <returns>true if success</returns>
        bool Links(BioAnnotationAction action);

        /// <summary>
        /// Performs the of the Select Digest menu operation.
        /// </summary>
        /// <param name="action">current modification action</param>
        /// <returns>true if success</returns>
        bool Digest(BioAnnotationAction action);

        /// <summary>
        /// Performs the Select Chain menu operation.
        /// </summary>
        /// <param name="action">current modification action</param>
        /// <returns>true if success</returns>
        bool Chains(BioAnnotationAction action);

        /// <summary>
        /// Performs the Match Rules menu operation.
        /// </summary>
        /// <returns>true if success</returns>
        bool MatchRules();

        /// <summary>
        /// Performs the Sequence description menu operation.
        /// </summary>
        /// <returns>true if success</returns>
        bool SequenceDescription();

        /// <summary>
        /// Returns true if sequence is empty
        /// </summary>
        /// <returns>true if length of sequence is zero</returns>
        bool SequenceEmpty();

        #endregion

        /// <summary>
        /// Flushes all user data into current data item.
        /// </summary>
        void FlushUserData();

        /// <summary>
        /// Pastes from clipboard into sequence control.
        /// </summary>
        void Paste();

        /// <summary>
        /// Cuts from sequence control to clipboard.
        /// </summary>
        void Cut();

        /// <summary>
        /// Copy selected item in sequence control to clipboard.
        /// </summary>
        void Copy();

        /// <summary>
        /// Print sequence given the input report parameter set.
        /// </summary>
        void Print(IParameterSet pset);

        /// <summary>
        /// updates the sequence display including molecular weights and annotations
        /// </summary>
        bool MassSubSequence();
    }
}
