using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using LinkClickedEventArgs = Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using UIUtils = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
  /// <summary>
  /// base class for a special column action
  /// </summary>
  public abstract class ColumnAction
  {
    #region public functions
    /// <summary>
    /// this will parse the action that was specified in the column's xml
    /// tag and will create the correct action class that handles it
    /// </summary>
    /// <param name="action">the action string (from xml)</param>
    /// <returns>the concrete action class (UrlColumnAction for example)</returns>
    public static ColumnAction ParseAction(string action)
    {
      // Only a string starting with "URL" at position 0 gets its own pattern; null, empty or any
      // other action falls back to the default reference address, so every column with an action
      // becomes a URL link.
      if ((String.IsNullOrEmpty(action) == false) && (action.IndexOf("URL") == 0))
      {
        return new UrlColumnAction(action);
      }
      else
      {
        // The cell value replaces {0}, so a cell holding "64-17-5" opens the page with ID=64-17-5.
        const string sUrl = "http://webbook.nist.gov/cgi/cbook.cgi?ID={0}";

        return new UrlColumnAction(sUrl);
      }
    }

    /// <summary>
    /// this method gets called when the user clicks on the column action link.
    /// </summary>
    /// <param name="cellValue">the value in the cell</param>
    /// <param name="parent">the parent control</param>
    public abstract void PerformAction(string cellValue, Control parent);

    #endregion

    #region internal functions
    /// <summary>
    /// this registers the column with this particular
    /// column action
    /// </summary>
    /// <param name="column">The column that this applies to</param>
    internal abstract void Register(UltraGridColumn column);
    #endregion    
  }

  /// <summary>
  /// this class represents a url column action. this means that when the user clicks 
  /// on the cell value in our grid that we will open the url specified in the action
  /// </summary>
  public sealed class UrlColumnAction : ColumnAction
  {
    #region private members
    private const string CatError = "[ERROR] UrlColumnAction";

    string m_url;
    #endregion
    
    #region internal functions
    /// <summary>
    /// internal constructor
    /// </summary>
    /// <param name="action">the action string</param>
    internal UrlColumnAction(string action)
    {
      //if the action string starts with URL: then remove it and expect to 
      //find the url
      if (action.IndexOf("URL") == 0)
      {
        // Drops the "URL" prefix; the colon check below is separate, so both "URL:pattern" and
        // "URLpattern" yield "pattern".
        action = action.Substring(3);
      }

      if (action.IndexOf(":") == 0)
      {
        action = action.Substring(1);
      }

      // The stored pattern is later used as a composite format string, so literal braces in it
      // must be doubled or String.Format will throw.
      m_url = action;
    }

    /// <summary>
    /// registers the column with us so we know that the user
    /// wants to do a special action when the cell value is 
    /// clicked on
    /// </summary>
    /// <param name="column">The column that this applies to</param>
    internal override void Register(UltraGridColumn column)
    {
      // Setting the link style first is what makes the grid supply a FormattedLinkEditor; without
      // it the cast below gives null and no click handler is attached.
      column.Style = ColumnStyle.Link;
      FormattedLinkEditor editor = column.Editor as FormattedLinkEditor;

      if (editor != null)
      {
        ((SubObjectBase)editor).Tag = this;
        editor.LinkClicked += OnLinkClicked;
      }
    }

    /// <summary>
    /// link clicked event handler
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="e">the args</param>
    internal void OnLinkClicked(object sender, LinkClickedEventArgs e)
    {
      if (e.OpenLink)
      {
        UltraGridCell cell = e.Context as UltraGridCell;
        // Context may not be a cell, in which case parent stays null and any error message is
        // shown without an owner.
        Control parent = cell?.Band.Layout.Grid;

        //handle the click
        PerformAction(e.LinkText, parent);

        // The link is marked visited before OpenLink is cleared, so the editor still records the
        // click but does not open the raw text itself.
        e.AddToVisitedLinks = true;
        e.OpenLink = false; //so the editor doesn't handle the click
      }
    }
    #endregion

    #region public functions
    /// <summary>
    /// this method gets called when the user clicks on the column action link.
    /// </summary>
    /// <param name="cellValue">the value in the cell</param>
    /// <param name="parent">the parent control</param>
    public override void PerformAction(string cellValue, Control parent)
    {
      SecurityPermission permission = new SecurityPermission(PermissionState.Unrestricted);

      // Throws SecurityException before any process is started when the caller lacks unrestricted
      // permission; this is outside the try and is not caught here.
      permission.Demand();

      //do the url format
      string url = String.Format(CultureInfo.InvariantCulture, m_url, cellValue);

      try
      {
        Process p = new Process();

        ProcessStartInfo si = p.StartInfo;
        // Shell execute hands the address to the default browser instead of treating it as an
        // executable path.
        si.UseShellExecute = true;
        si.FileName = url;

        p.Start();
      }
      catch (InvalidOperationException ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        UIUtils.Utilities.ShowExceptionMessage(parent, ex);
      }
      catch (Win32Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        UIUtils.Utilities.ShowExceptionMessage(parent, ex);
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        UIUtils.Utilities.ShowExceptionMessage(parent, ex);
      }
    }
    #endregion
  }
}
