/*
 * Event data that carries a data item ID, an annotation list and a dialog flag to handlers; the
 * values are fixed by the constructor and exposed read-only.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class UIUpdateAnnotationEventArgs : EventArgs
    {
        private int m_dataItemID;
        private IAnnotationList m_annotationList;
        private bool m_showEditDialog;

        public UIUpdateAnnotationEventArgs(int dataItemID, IAnnotationList annotationList, bool showEditDialog)
        {
            m_dataItemID = dataItemID;
            m_annotationList = annotationList;
            m_showEditDialog = showEditDialog;
        }

        public int DataItemId
        {
            get { return m_dataItemID; }
        }

        public IAnnotationList AnnotationList
        {
            get { return m_annotationList; }
        }

        /// <summary>
        /// Returns the constructor's showEditDialog argument.
        /// </summary>
        public bool ShowPropertiesDialog
        {
            get { return m_showEditDialog; }
        }
    }
}
