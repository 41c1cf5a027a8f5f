/*
 * Event arguments asking a WPF host to show either a window, modal or not, or a message box
 * described by its text, title, buttons and icon.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem.WPF
{
    public class DisplayDialogEventArgs : EventArgs
    {
        private System.Windows.Window m_dialog;
        private string m_Message;
        private string m_Title;
        private System.Windows.MessageBoxButton m_Buttons;
        private System.Windows.MessageBoxImage m_Icon;
        private bool m_bIsModal = true;
        /// <summary>
        /// Window request: IsModal comes from the caller, and the message-box fields keep their
        /// defaults.
        /// </summary>
        public DisplayDialogEventArgs(System.Windows.Window dialogWindow, bool bIsModal)
        {
            m_dialog = dialogWindow;
            m_bIsModal = bIsModal;
        }
        /// <summary>
        /// Message-box request: Dialog stays null and IsModal is false.
        /// </summary>
        public DisplayDialogEventArgs(string message, string title, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage icon)
        {
            m_Message = message;
            m_Title = title;
            m_Buttons = buttons;
            m_Icon = icon;
            m_bIsModal = false;
        }
        public System.Windows.Window Dialog
        {
            get
            {
                return m_dialog;
            }
        }
        public string Message
        {
            get
            {
                return m_Message;
            }
        }
        public string Title
        {
            get
            {
                return m_Title;
            }
        }
        public System.Windows.MessageBoxButton Buttons
        {
            get
            {
                return m_Buttons;
            }
        }
        public System.Windows.MessageBoxImage Icon
        {
            get
            {
                return m_Icon;
            }
        }
        public bool IsModal
        {
            get
            {
                return m_bIsModal;
            }
        }
        /// <summary>
        /// The only settable property; neither constructor assigns it, so it is null unless set.
        /// </summary>
        public System.Windows.Window Parent { get; set; }
    }
}
