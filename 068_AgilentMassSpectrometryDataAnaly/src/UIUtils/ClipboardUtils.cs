/*
 * Reads the current OLE clipboard contents as a Windows Forms IDataObject by calling
 * OleGetClipboard directly through a private P/Invoke, and only on an STA thread. Any other
 * apartment state, a nonzero HRESULT or a failed wrap returns null.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
  /// <summary>
  /// Utilities related to Clipboard
  /// </summary>
  public sealed class ClipboardUtils
  {
    private const string CatError = "[ERROR] ClipboardUtils";


    // Disallow constructor
    private ClipboardUtils()
    {
    }


    private class NativeMethods
    {
      // Copy the member from System.Windows.Forms.UnsafeNativeMethods, it's declared as internal
      [DllImport("ole32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
      internal static extern int OleGetClipboard(ref System.Runtime.InteropServices.ComTypes.IDataObject data);
    }


    /// <summary>
    /// Get IDataObject instance
    /// </summary>
    /// <returns></returns>
    public static IDataObject GetDataObject()
    {
      // Copy from System.Windows.Forms.Clipboard.GetDataObject();
      if (Application.OleRequired() == System.Threading.ApartmentState.STA)
      {
        System.Runtime.InteropServices.ComTypes.IDataObject retObject = null;
        int hr = NativeMethods.OleGetClipboard(ref retObject);
        if (hr == 0)
        {
          // A managed IDataObject that is not a COM proxy is returned as is; anything else is
          // wrapped in a DataObject.
          if ((retObject is IDataObject) && (!Marshal.IsComObject(retObject)))
          {
            return (IDataObject)retObject;
          }
          try
          {
            return new DataObject(retObject);
          }
          catch (SEHException e)
          {
            // A wrapping SEHException is traced with its CanResume result and then falls through
            // to null.
            System.Diagnostics.Trace.WriteLineIf(ts.TraceError, e, CatError);
            System.Diagnostics.Trace.WriteLineIf(ts.TraceError, "CanResume: " + e.CanResume().ToString(), CatError); 
          }
        }
      }

      return null;
    }
  }
}
