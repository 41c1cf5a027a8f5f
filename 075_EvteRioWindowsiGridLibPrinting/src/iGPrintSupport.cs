using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Printing
{
  /// <summary>Counts the pages of the document as laid out now.</summary>
  public delegate int CalcPageCountDelegate();

  /// <summary>The zoom of the print preview.</summary>
  public enum iGPrintPreviewZoom
  {
    Auto,
    Percent25,
    Percent50,
    Percent75,
    Percent100,
    Percent150,
    Percent200,
    Percent500
  }

  /// <summary>How the print preview window opens: its window state and zoom.</summary>
  public class iGPrintPreviewSettings
  {
    public FormWindowState WindowState { get; set; } = FormWindowState.Normal;
    public iGPrintPreviewZoom Zoom { get; set; } = iGPrintPreviewZoom.Auto;
  }

  /// <summary>
  /// The page view of the print preview dialog. Ctrl with the mouse wheel, or the + and - keys,
  /// ask the dialog to zoom in or out (ZoomIn, ZoomOut).
  /// </summary>
  internal class iGPrintPreviewControl : PrintPreviewControl
  {
    public event EventHandler ZoomIn;
    public event EventHandler ZoomOut;

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      if ((ModifierKeys & Keys.Control) != 0)
        RaiseZoom(e.Delta > 0);
      else
        base.OnMouseWheel(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus) { RaiseZoom(true); e.Handled = true; }
      else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus) { RaiseZoom(false); e.Handled = true; }
      else base.OnKeyDown(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      Focus();
      base.OnMouseDown(e);
    }

    private void RaiseZoom(bool zoomIn)
    {
      EventHandler h = zoomIn ? ZoomIn : ZoomOut;
      if (h != null) h(this, EventArgs.Empty);
    }
  }
}
