using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
  /// <summary>
  /// Encapsulate for the enumeration item in the enumeration type.
  /// </summary>
  /// <typeparam name="T">The component parameter T.</typeparam>
  public class EnumItem<T>
  {
    /// <summary>
    /// Declare of a member variable 'm_value' as the type of  'T'.
    /// </summary>
    private T m_value;

    /// <summary>
    /// Declare of the member variable 'm_displayText'  as  the type of  'string'
    /// </summary>
    private string m_displayText;


    /// <summary>
    /// The default constructor, do nothing.
    /// </summary>
    public EnumItem()
    {
    }

    /// <summary>
    /// Specified value, and the default display value.
    /// </summary>
    /// <param name="t">T t</param>
    public EnumItem(T t)
    {
      m_value = t;
      // For a T that is not an enum type, "as Enum" yields null, and null is what gets localized.
      m_displayText = EnumUtils.LocalizeEnumString(m_value as Enum);
    }

    /// <summary>
    /// Specified value and display value.
    /// </summary>
    /// <param name="t">T t</param>
    /// <param name="displayText">display text</param>
    public EnumItem(T t, string displayText)
    {
      m_value = t;
      // The custom text lasts only until Value is set; the setter replaces it with the localized
      // enum text.
      m_displayText = displayText;
    }

    /// <summary>
    /// Get or set the value.
    /// </summary>
    public T Value
    {
      get
      {
        return m_value;
      }
      set
      {
        m_value = value;
        m_displayText = EnumUtils.LocalizeEnumString(m_value as Enum);
      }
    }

    /// <summary>
    /// Gets the value text.
    /// </summary>
    public string ValueText
    {
      // Throws NullReferenceException when the value is null, for example after the default
      // constructor with a reference type T.
      get { return m_value.ToString(); }
    }

    /// <summary>
    /// Gets the display text.
    /// </summary>
    public string DisplayText
    {
      get
      {
        return m_displayText;
      }
    }

    /// <summary>
    /// Show the display text.
    /// </summary>
    /// <returns> string</returns>
    public override string ToString()
    {
      // List and combo controls show this text. It is null after the default constructor until
      // Value is set.
      return m_displayText;
    }
  }
}
