namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// This interface is used to update/access objects on the navigation frame that display information to the user.
    /// </summary>
    public interface IUIViewDisplay
    {
        //- Properties

        /// <summary>
        /// Gets/Sets the value of the display mode (offset of the mode control).
        /// </summary>
        DataView OrganizationMode { get; set; }

        /// <summary>
        /// Gets/Sets the anchored chromatogram mode overlay.
        /// </summary>
        bool AnchoredChromatogramMode { get; set; }

        /// <summary>
        /// Gets/Sets the anchored spectrum mode overlay.
        /// </summary>
        bool AnchoredSpectrumMode { get; set; }

        //- methods

        //- public methods

        /// <summary>
        /// Expands all subnodes of a data item.
        /// </summary>
        /// <param name="item">The Node to be expanded.</param>
        /// <remarks>
        ///  Noticed bug (QST) where DA-Engineer did not want to fully expand the tree.
        /// </remarks>
        void ExpandAllSubnodes(IDataItem item);
    
        /// <summary>
        /// Expands the parent node of a data item
        /// </summary>
        /// <param name="item">A child Node</param>
        void ExpandParentNode(IDataItem item);

        /// <summary>
        /// Scroll view of organizer to item specified.
        /// </summary>
        /// <param name="item">The Node for which the view should be scrolled</param>
        void EnsureVisible(IDataItem item); 

        //- events

        /// <summary>
        /// Public event when the organization mode changes on a IUIViewDisplay.
        /// </summary>
        event UIViewOrganizationChangedEventHandler OrganizationChangedEvent;
    }
}
