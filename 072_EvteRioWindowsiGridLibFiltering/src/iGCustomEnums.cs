namespace EvteRio.Windows.iGridLib.Filtering {
    /// <summary>
    /// Represents filter condition operators.
    /// </summary>
    public enum iGFilterConditionOperator {
        /// <summary>
        /// Cell value equals the filter value.
        /// </summary>
        Equals,
        /// <summary>
        /// Cell value does not equal the filter value.
        /// </summary>
        DoesNotEqual,
        /// <summary>
        /// Cell value is greater than the filter value.
        /// </summary>
        GreaterThan,
        /// <summary>
        /// Cell value is greater than or equal to the filter value.
        /// </summary>
        GreaterThanOrEqualTo,
        /// <summary>
        /// Cell value is less than the filter value.
        /// </summary>
        LessThan,
        /// <summary>
        /// Cell value is less than or equal to the filter value.
        /// </summary>
        LessThanOrEqualTo,
        /// <summary>
        /// Cell value contains the filter value.
        /// </summary>
        Contains,
        /// <summary>
        /// Cell value does not contain the filter value.
        /// </summary>
        DoesNotContain,
        /// <summary>
        /// Cell value starts with the filter value.
        /// </summary>
        StartsWith,
        /// <summary>
        /// Cell value does not start with the filter value.
        /// </summary>
        DoesNotStartWith,
        /// <summary>
        /// Cell value ends with the filter value.
        /// </summary>
        EndsWith,
        /// <summary>
        /// Cell value does not end with the filter value.
        /// </summary>
        DoesNotEndWith
    }

    /// <summary>
    /// Represents filter conditions combine modes.
    /// </summary>
    public enum iGFilterConditionsCombineMode {
        /// <summary>
        /// Filter conditions are combined with logical 'and'.
        /// </summary>
        And,
        /// <summary>
        /// Filter conditions are combined with logical 'or'.
        /// </summary>
        Or
    }
}
