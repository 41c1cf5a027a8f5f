/*
 * A managed wrapper over a native directory picker from CustomDialogs. It keeps an
 * OPENDIRECTORIESDIALOG struct and exposes its option bits and string fields as properties.
 * ShowDialog passes the struct by reference to NativeMethods.ShowOpenDirectoriesDialog, which
 * fills m_directories. Properties only write the struct, so they must be set before ShowDialog to
 * take effect. Dispose(bool) releases nothing here but can be overridden.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  /// <summary>
  /// Directories dialog that works much like the OpenFileDialog but for directories.
  /// </summary>
  public class DirectoriesDialog : IDisposable
  {
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public DirectoriesDialog()
    {
      m_dlg = new CustomDialogs.OPENDIRECTORIESDIALOG();
      // Stores the struct's marshaled byte size in its size field before the struct is ever passed
      // to native code.
      m_dlg.lStructSize = Marshal.SizeOf(m_dlg);
    }

    ~DirectoriesDialog()
    {
      Dispose(false);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Called with true from Dispose and false from the finalizer; this class releases nothing in
    /// either case.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }

    private bool GetFlag(uint flag)
    {
      // True if any bit of flag is set in Flags; with the single-bit constants below, this tests
      // one option.
      return (flag & m_dlg.Flags) != 0;
    }

    private void SetFlag(uint flag, bool set)
    {
      // OR sets the bit and AND with the complement clears it, leaving other bits as they are. For
      // example, Flags 0x3 with flag 0x2 cleared becomes 0x1.
      if (set)
        m_dlg.Flags |= flag;
      else
        m_dlg.Flags &= ~flag;
    }

    public bool AllowMultiSelect
    {
      get { return GetFlag(ODD_ALLOWMULTISELECT); }
      set { SetFlag(ODD_ALLOWMULTISELECT, value); }
    }

    public bool DirectoryMustExist
    {
      get { return GetFlag(ODD_DIRECTORYMUSTEXIST); }
      set { SetFlag(ODD_DIRECTORYMUSTEXIST, value); }
    }

    public bool ReadonlyCheckbox
    {
      get { return GetFlag(ODD_READONLYCHECKBOX); }
      set { SetFlag(ODD_READONLYCHECKBOX, value); }
    }

    public bool Readonly
    {
      get { return GetFlag(ODD_READONLY); }
      set { SetFlag(ODD_READONLY, value); }
    }

    public string Title
    {
      get { return m_dlg.lpstrTitle; }
      set { m_dlg.lpstrTitle = value; }
    }
    public string InitialDir
    {
      get { return m_dlg.lpstrInitialDir; }
      set { m_dlg.lpstrInitialDir = value; }
    }
    public string Extension
    {
      get { return m_dlg.lpstrExtension; }
      set { m_dlg.lpstrExtension = value; }
    }
    public string FileFilter
    {
      get { return m_dlg.lpstrFileFilter; }
      set { m_dlg.lpstrFileFilter = value; }
    }
    public string HelpFile
    {
      get { return m_dlg.lpstrHelpFile; }
      set { m_dlg.lpstrHelpFile = value; }
    }
    public int HelpTopicId
    {
      get { return m_dlg.nHelpTopicId; }
      set { m_dlg.nHelpTopicId = value; }
    }
    /// <summary>
    /// Null until a ShowDialog call fills it; the text is whatever the native call returns.
    /// </summary>
    public string Directories
    {
      get { return m_directories; }
    }

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public virtual bool ShowDialog(IWin32Window parent)
    {
      // A null parent leaves hwndOwner as it was, which is zero unless an earlier call set it.
      if (parent != null)
      {
        m_dlg.hwndOwner = parent.Handle;
      }
      // The struct and the result string are passed by ref so the native call can write back into
      // both.
      return CustomDialogs.NativeMethods.ShowOpenDirectoriesDialog(ref m_dlg, ref m_directories);
    }
    CustomDialogs.OPENDIRECTORIESDIALOG m_dlg;
    string m_directories;

    /// <summary>
    /// Distinct powers of two, so the options combine freely in Flags.
    /// </summary>
    const uint ODD_ALLOWMULTISELECT = 0x00000001;
    const uint ODD_DIRECTORYMUSTEXIST = 0x00000002;
    const uint ODD_READONLYCHECKBOX = 0x00000004;
    const uint ODD_READONLY = 0x00000008;
  }
}
