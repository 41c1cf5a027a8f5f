using System;

using WinControl = System.Windows.Forms.Control;
using WinCursor = System.Windows.Forms.Cursor;
using WinCursors = System.Windows.Forms.Cursors;
using WinForm = System.Windows.Forms.Form;
using WinApplication = System.Windows.Forms.Application;
using WpfApplication = System.Windows.Application;
using WpfCursors = System.Windows.Input.Cursors;
using WpfCursor = System.Windows.Input.Cursor;
using WpfMouse = System.Windows.Input.Mouse;
using WpfWindow = System.Windows.Window;
using System.Windows;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /* The ShowWaitCursor might still be considered a bit of a hack, but it at
     * least works.
     * 
     * There isn't a simple rule for implementing the Show Wait cursor:
     *  1. Control.UseWaitCursor works if the control is an instance of Form.  It works for WPF or WinForm.
     *  2. For WinForm, Control.UseWaitCursor doesn't set the Control.Cursor property of the Form.
     *  3. For WPF, Window.Cursor doesn't work if the control is an instance of Form.  
     *     Window.Cursor doesn't set the Control.UseWaitCursor property of the System.Form.
     *  4. For WPF, when the Window doesn't have focus, getting the Window.Cursor might be null
     *     even if the window's cursor is not null
     *     
     * The implementation uses these rules.
     *   A. If we aren't WPF, use Control.UseWaitCursor.
     *   B. If we are WPF, save off Mouse.OverrideCursor and set it to Cursors.Wait.
     *      When done, restore to the saved cursor.
     *   C. If we aren't WPF, save off Cursor.Current, set Cursor.Current to Cursors.WaitCursor.
     *      When done, restore to Cursor.Current.
     */
    public sealed class ShowWaitCursor : IDisposable
    {
        /// <summary>
        /// Holds the WinForms state saved by the constructor; it is only restored when there is no
        /// WPF application.
        /// </summary>
        private WinCursor m_original = null;
        private WinControl m_control = null;        // we don't want to reference this object, just set the wait cursor

        // WPF-typed fields make Mono refuse the class where WPF is absent: held as object behind the typed members.
        private object m_wpfCursorObject = null;    // saved wpf cursor
        private object m_wpfWindowObject = null;    // we don't want to reference this object, just set the wait cursor
        private WpfCursor m_wpfCursor { get { return (WpfCursor)m_wpfCursorObject; } set { m_wpfCursorObject = value; } }
        private WpfWindow m_wpfWindow { get { return (WpfWindow)m_wpfWindowObject; } set { m_wpfWindowObject = value; } }

        /// <summary>True in a WPF application; false where WPF is not installed (the WPF calls stay in their own methods).</summary>
        private static bool IsWpfApplication()
        {
            try { return HasWpfDispatcher(); }
            catch (System.IO.FileNotFoundException) { return false; }
            catch (TypeLoadException) { return false; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool HasWpfDispatcher()
        {
            return null != WpfApplication.Current && null != WpfApplication.Current.Dispatcher;
        }

        public ShowWaitCursor()
        {
            SetCursor(null);
        }

        public ShowWaitCursor(System.Windows.Forms.IWin32Window parent)
        {
            SetCursor( parent );
        }

        public ShowWaitCursor(System.Windows.Forms.Control ctrl)
        {
            SetCursor( ctrl );
        }

        // Gets called by the constructor
        void SetCursor(object parent)
        {
            // Dispose takes the same WPF-or-WinForms decision from WpfApplication.Current, so the
            // saved state matches the branch that restores it.
            if ( IsWpfApplication() )
            {
                SetWpfCursor();
            }
            else
            {
                SetWinFormsCursor(parent);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetWpfCursor()
        {
            {
                // Rule B -- If we are WPF, save off Mouse.OverrideCursor and set it to Cursors.Wait.
                // When done, restore to the saved cursor.

                Action action = new Action(() =>
                {
                    // The previous override, often null, is kept so nested wait cursors restore in
                    // LIFO order.
                    m_wpfCursor = WpfMouse.OverrideCursor;
                    WpfMouse.OverrideCursor = WpfCursors.Wait;  // set the cursor globally
                });

                if (WpfApplication.Current.Dispatcher.CheckAccess())
                    action();
                else
                    WpfApplication.Current.Dispatcher.Invoke(action);
            }
        }

        private void SetWinFormsCursor(object parent)
        {
            {
                // Rule C -- If we aren't WPF, save off Cursor.Current, set Cursor.Current to Cursors.WaitCursor.
                // When done, restore to Cursor.Current.
            
                m_original = WinCursor.Current;
                WinCursor.Current = WinCursors.WaitCursor;

                // Rule A -- Use Control.UseWaitCursor.
                if ( null != (m_control = parent as WinControl) )
                {
                    m_control.UseWaitCursor = true;
                }

                // Setting this application-wide also covers other open forms. Dispose clears it
                // unconditionally, which also ends any outer wait cursor still active.
                WinApplication.UseWaitCursor = true;
            }
        }

 
        public void Dispose()
        {
            if ( !IsWpfApplication() )   // check to see if this is a non-WinForm or non-WPF program
            {
                if ( null != m_original ) 
                {
                    WinCursor.Current = m_original;          // restore back to the original saved cursor
                }

                // The control is not owned here; a control disposed during the wait operation is
                // skipped rather than touched.
                if ( null != m_control && !m_control.IsDisposed )
                {
                    m_control.UseWaitCursor = false;         // this doesn't call restore the cursor, though...
                }

			    WinApplication.UseWaitCursor = false;
            }
            else
            {
                RestoreWpfCursor();
            }

            GC.SuppressFinalize(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RestoreWpfCursor()
        {
            {
                // This case might be wrong, because even if it's a WF program, the current call stack
                // could be coming from a WPF program, so it will be wrong to set the cursor for WinCursor.Current

                Action action = new Action(() =>
                {
                    // m_wpfWindow is never assigned in this class, so this branch is not taken and
                    // the override cursor is always restored below.
                    if ( null != m_wpfWindow )
                    {
                        m_wpfWindow.Cursor = m_wpfCursor;      // restore back to the original saved cursor
                        return;
                    }

                    WpfMouse.OverrideCursor = m_wpfCursor;  // restore back to the original saved cursor
                });

                if ( WpfApplication.Current.Dispatcher.CheckAccess() )
                    action();
                else
                    WpfApplication.Current.Dispatcher.Invoke(action);
            }
        }
    }
}
