/*
 * Event-argument types for a Windows Forms host, plus a MenuStrip subclass whose finalizer calls
 * Dispose(false). One type asks for a form, a common dialog or a message box to be shown. Two
 * others carry an operation code and a rectangle for the main window or an MDI child. The last one
 * passes a menu strip with a menu change. Every value except the dialog parent is fixed at
 * construction.
 */
using System;
using System.Windows.Forms;


namespace Agilent.MassSpectrometry.MSDChem.WinForms
{
    //*******************************************//
    // New menu strip type.
    public class CommandProcessorMenuStrip : MenuStrip
    {
        /// <summary>
        /// The finalizer calls Dispose(false) on the control, so it does not touch window handles
        /// from the finalizer thread.
        /// </summary>
        ~CommandProcessorMenuStrip()
        {
            Dispose(false);
        }
    }

    //*******************************************//
    // define your event notification arguments

    public class DisplayDialogEventArgs : EventArgs
    {
        private System.Windows.Forms.Form m_dialog;
        private System.Windows.Forms.CommonDialog m_commonDialog;
        private string m_Message;
        private string m_Title;
        private System.Windows.Forms.MessageBoxButtons m_Buttons;
        private System.Windows.Forms.MessageBoxIcon m_Icon;
        private System.Windows.Forms.IWin32Window m_parentWindow;
        /// <summary>
        /// Starts true. The Form constructor takes the value from the caller, the CommonDialog
        /// constructor sets it true, and the message-box constructor sets it false.
        /// </summary>
        private bool m_bIsModal = true;
        /// <summary>
        /// Form request: CommonDialog, Message and Title stay null, and Buttons and Icon keep their
        /// default values.
        /// </summary>
        public DisplayDialogEventArgs(System.Windows.Forms.Form formDialog, bool bIsModal)
        {
            m_dialog = formDialog;
            m_bIsModal = bIsModal;
        }
        /// <summary>
        /// Common-dialog request: always modal, and Dialog stays null.
        /// </summary>
        public DisplayDialogEventArgs(System.Windows.Forms.CommonDialog commonDialog)
        {
            m_commonDialog = commonDialog;
            m_bIsModal = true;
        }
        /// <summary>
        /// Message-box request: Dialog and CommonDialog stay null, and IsModal is false.
        /// </summary>
        public DisplayDialogEventArgs(string message, string title, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            m_Message = message;
            m_Title = title;
            m_Buttons = buttons;
            m_Icon = icon;
            m_bIsModal = false;
        }
        public System.Windows.Forms.Form Dialog
        {
            get
            {
                return m_dialog;
            }
        }
        public System.Windows.Forms.CommonDialog CommonDialog
        {
            get
            {
                return m_commonDialog;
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
        public System.Windows.Forms.MessageBoxButtons Buttons
        {
            get
            {
                return m_Buttons;
            }
        }
        public System.Windows.Forms.MessageBoxIcon Icon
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
        /// The only property with a setter; no constructor assigns it, so it is null unless set.
        /// </summary>
        public System.Windows.Forms.IWin32Window Parent
        {
            get
            {
                return m_parentWindow;
            }
            set
            {
                m_parentWindow = value;
            }
        }
    }

    /// <summary>
    /// Carries a main-window operation code and a rectangle given as left, top, width and height,
    /// all fixed at construction.
    /// </summary>
    public class MainWindowOperationEventArgs : EventArgs
    {
        private System.Windows.Forms.Form m_MainWindow;
        private CPMainWindowOpCodes m_opcode;
        private int m_i32Left;
        private int m_i32Top;
        private int m_i32Width;
        private int m_i32Height;
        public MainWindowOperationEventArgs(System.Windows.Forms.Form formMainFrame, CPMainWindowOpCodes opcode, int i32Left, int i32Top, int i32Width, int i32Height)
        {
            m_MainWindow = formMainFrame;
            m_opcode = opcode;
            m_i32Left = i32Left;
            m_i32Top = i32Top;
            m_i32Width = i32Width;
            m_i32Height = i32Height;
        }
        public CPMainWindowOpCodes OpCode
        {
            get
            {
                return m_opcode;
            }
        }
        public int Left
        {
            get
            {
                return m_i32Left;
            }
        }
        public int Top
        {
            get
            {
                return m_i32Top;
            }
        }
        public int Width
        {
            get
            {
                return m_i32Width;
            }
        }
        public int Height
        {
            get
            {
                return m_i32Height;
            }
        }
    }

    /// <summary>
    /// Describes an MDI child request either by form and rectangle or by a numeric window ID.
    /// </summary>
    public class MDIChildOperationEventArgs : EventArgs
    {
        private System.Windows.Forms.Form m_MDIChild;
        private System.Windows.Forms.IWin32Window m_parentWindow;
        private CPMDIChildOpCodes m_opcode;
        private int m_i32Left;
        private int m_i32Top;
        private int m_i32Width;
        private int m_i32Height;
        private int m_intWindowID;
        /// <summary>
        /// The form is only read and never assigned through ref, so the caller's variable is
        /// unchanged. WindowID stays 0 with this constructor.
        /// </summary>
        public MDIChildOperationEventArgs(ref System.Windows.Forms.Form formMDIChild, System.Windows.Forms.IWin32Window parent, CPMDIChildOpCodes opcode,
                                            int i32Left, int i32Top,
                                            int i32Width, int i32Height)
        {
            m_MDIChild = formMDIChild;
            m_parentWindow = parent;
            m_opcode = opcode;
            m_i32Left = i32Left;
            m_i32Top = i32Top;
            m_i32Width = i32Width;
            m_i32Height = i32Height;
        }
        /// <summary>
        /// ID-based request: MDIChild is null, and Left, Top, Width and Height stay 0.
        /// </summary>
        public MDIChildOperationEventArgs(int intWindowID, System.Windows.Forms.IWin32Window parent, CPMDIChildOpCodes opcode)
        {
            m_MDIChild = null;
            m_parentWindow = parent;
            m_opcode = opcode;
            m_intWindowID = intWindowID;
        }
        public System.Windows.Forms.Form MDIChild
        {
            get
            {
                return m_MDIChild;
            }
        }
        public CPMDIChildOpCodes OpCode
        {
            get
            {
                return m_opcode;
            }
        }
        public int Left
        {
            get
            {
                return m_i32Left;
            }
        }
        public int Top
        {
            get
            {
                return m_i32Top;
            }
        }
        public int Width
        {
            get
            {
                return m_i32Width;
            }
        }
        public int Height
        {
            get
            {
                return m_i32Height;
            }
        }
        public int WindowID
        {
            get
            {
                return m_intWindowID;
            }
        }
    }

    /// <summary>
    /// Exposes the menu strip through a public field rather than a property.
    /// </summary>
    public class MenuChangeEventArgs : EventArgs
    {
        public CommandProcessorMenuStrip m_MainMenu;

        public MenuChangeEventArgs(CommandProcessorMenuStrip menu)
        {
            m_MainMenu = menu;
        }
    }
}
