namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Defines a custom filter condition with an operator and a parameter.
  /// </summary>
  /// <seealso cref="iGFilterCriteria"/>
  public class iGFilterCondition
  {
    /// <summary>
    /// Gets or sets the condition operator.
    /// </summary>
    public iGFilterConditionOperator Operator;

    /// <summary>
    /// Gets or sets the condition parameter.
    /// </summary>
    public string Parameter;

    /// <summary>
    /// Initializes a new instance of the iGFilterCondition class with the specified operator and parameter.
    /// </summary>
    /// <param name="operator">Initial value of the Operator field.</param>
    /// <param name="parameter">Initial value of the Parameter field.</param>
    /// <seealso cref="Operator"/>
    /// <seealso cref="Parameter"/>
    /// <seealso cref="iGFilterConditionOperator"/>
    public iGFilterCondition(iGFilterConditionOperator @operator, string parameter)
    {
      // No check is made on either value, so a null or empty parameter is stored as given; callers
      // filter undefined conditions later.
      Operator = @operator;
      Parameter = parameter;
    }
  }
}
