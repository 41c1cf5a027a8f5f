namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Defines an item in the pre-defined list using the typed value and its text.
  /// </summary>
  /// <seealso cref="iGFilterCriteria"/>
  public class iGFilterItem
  {
    /// <summary>
    /// Gets or sets the item typed value.
    /// </summary>
    public object Value;

    /// <summary>
    /// Gets or sets the item text.
    /// </summary>
    public string Text;

    /// <summary>
    /// Initializes a new instance of the iGFilterItem class with the specified value and text.
    /// </summary>
    /// <param name="value">Initial value of the Value field.</param>
    /// <param name="text">Initial value of the Text field.</param>
    /// <seealso cref="Text"/>
    /// <seealso cref="Value"/>
    public iGFilterItem(object value, string text)
    {
      // Both values are stored as given, including null; the text is what later serves as the
      // lookup key for the item.
      Value = value;
      Text = text;
    }
  }
}
