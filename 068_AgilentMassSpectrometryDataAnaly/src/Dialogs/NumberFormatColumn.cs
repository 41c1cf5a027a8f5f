/*
 * Holds a file-dialog filter (an extension list plus a folder flag) and a column's number format,
 * which NumberFormatColumn keeps as a pattern, an optional precision and a date-time format
 * string. Setting Format parses a format string into that state, and reading Format builds a new
 * format object from it. A round trip through Format can therefore change the string: for example
 * "f3" comes back as "F3". The FormatPattern and Precision setters both raise a
 * significant-figures precision below 1 to 1.
 */
using System;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  /// <summary>
  /// Stores the extensions array as given, without copying or checking it.
  /// </summary>
  public class ShellFileDialogFilter
  {
    private string[] m_extensions;
    private bool m_isFolder;

    public ShellFileDialogFilter(string[] extensions, bool isFolder)
    {
      m_extensions = extensions;
      m_isFolder = isFolder;
    }

    public string[] Extensions
    {
      get { return m_extensions; }
      set { m_extensions = value; }
    }

    public bool IsFolder
    {
      get { return m_isFolder; }
      set { m_isFolder = value; }
    }
  }


  public class NumberFormatColumn
  {
    private const string CatWarning = "[WARNING] NumberFormatColumn";

    private string m_name;
    private string m_displayText;
    private string m_category;
    private string m_categoryDisplayText;

    private NumberFormatPattern m_pattern;
    private int? m_precision;
    private string m_dateTimeFormat;

    public NumberFormatColumn(string name, string displayText, string category, INumericCustomFormat format)
    {
      m_name = name;
      m_displayText = displayText;
      m_category = category;
      // The resource key is "NumberFormatCategory_" plus the category name. A missing entry leaves
      // the field null, and CategoryDisplayText then falls back to the raw category.
      m_categoryDisplayText = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources.ResourceManager.GetString("NumberFormatCategory_" + category);
      if(m_categoryDisplayText == null)
      {
        Trace.WriteLineIf(ts.TraceWarning, "NumberFormatCategory display text not found: " + category, CatWarning);
      }
      // Must run after m_category is assigned, because the Format setter checks for the "DateTime"
      // category.
      Format = format;
    }

    public string Name 
    {
      get { return m_name; }
    }

    public string DisplayText 
    {
      get { return m_displayText; }
    }

    public string Category
    {
      get { return m_category; }
    }

    public string CategoryDisplayText
    {
      get
      {
        if (m_categoryDisplayText != null) return m_categoryDisplayText;

        return m_category;
      }
    }

    public NumberFormatPattern FormatPattern
    {
      get { return m_pattern; }
      set
      {
        m_pattern = value;
        // For example, switching to SignificantFigures while the precision is 0 makes it 1. A null
        // precision stays null.
        if (m_pattern == NumberFormatPattern.SignificantFigures && m_precision.HasValue && m_precision.Value < 1)
        {
          m_precision = 1;
        }
      }
    }

    public int? Precision
    {
      get { return m_precision; }
      set 
      { 
        m_precision = value;
        if (m_pattern == NumberFormatPattern.SignificantFigures && m_precision.HasValue && m_precision.Value < 1)
        {
          m_precision = 1;
        }
      }
    }

    public INumericCustomFormat Format
    {
      get
      {
        string formatString;
        switch (m_pattern)
        {
          case NumberFormatPattern.DateTime:
            // Returns the stored date-time string unchanged, which may be null.
            return NumericFormatUtils.FromFormatString(m_dateTimeFormat);

          // Exponential with precision 4 gives "E4", and with no precision gives "E". Invariant
          // culture keeps the digits culture-independent.
          case NumberFormatPattern.Exponential:
            formatString = "E";
            if (m_precision.HasValue)
            {
              formatString += m_precision.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return NumericFormatUtils.FromFormatString(formatString);

          case NumberFormatPattern.FixedPoint:
            formatString = "F";
            if (m_precision.HasValue)
            {
              formatString += m_precision.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return NumericFormatUtils.FromFormatString(formatString);

          case NumberFormatPattern.General:
            formatString = "G";
            if (m_precision.HasValue)
            {
              formatString += m_precision.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return NumericFormatUtils.FromFormatString(formatString);

          case NumberFormatPattern.SignificantFigures:
            // A null precision is read as one significant figure.
            return NumericFormatUtils.CreateSignificantFiguresFormat(m_precision ?? 1);
        }

        // Reached only for a pattern value not handled above.
        return null;
      }
      set
      {
        string formatString = value == null ? null : value.FormatString;
        // In the DateTime category the string is stored as is, even when it is null, and no
        // parsing takes place.
        if ("DateTime" == m_category)
        {
          m_dateTimeFormat = formatString;
          m_pattern = NumberFormatPattern.DateTime;
          m_precision = null;
        }
        else if (string.IsNullOrEmpty(formatString))
        {
          // A null or empty string falls back to fixed-point with default precision.
          m_pattern = NumberFormatPattern.FixedPoint;
          m_precision = null;
        }
        else if (formatString.StartsWith("$s", StringComparison.OrdinalIgnoreCase))
        {
          m_pattern = NumberFormatPattern.SignificantFigures;
          m_precision = null;
          int precision;
          // "$s3" gives precision 3. "$s" or "$sx" leaves the precision null, which the getter
          // reads as 1.
          if (int.TryParse(formatString.Substring("$s".Length, formatString.Length - "$s".Length), out precision))
          {
            m_precision = precision;
          }
        }
        else
        {
          // The first character picks the pattern. Unrecognized letters such as "N2" become
          // fixed-point but still keep their digits as precision.
          switch (formatString[0])
          {
            case 'E': case 'e':
              m_pattern = NumberFormatPattern.Exponential;
              break;
            case 'F': case 'f':
              m_pattern = NumberFormatPattern.FixedPoint;
              break;
            case 'G': case 'g':
              m_pattern = NumberFormatPattern.General;
              break;
            default:
              m_pattern = NumberFormatPattern.FixedPoint;
              break;
          }
          m_precision = null;
          int precision;
          // "G10" gives precision 10. A bare "F" gives an empty substring, so TryParse fails and
          // the precision stays null.
          if (int.TryParse(formatString.Substring(1, formatString.Length - 1), out precision))
          {
            m_precision = precision;
          }
        }
      }
    }
  }
}
