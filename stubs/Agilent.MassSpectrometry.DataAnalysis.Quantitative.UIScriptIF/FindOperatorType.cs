// Stands in for the Quant main application's find operators (UIScriptIF), as the find dialog offers them.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
{
    public enum FindOperatorType
    {
        Equal,
        NotEqual,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        Contains,
        StartsWith,
        IsEmpty,
        IsNotEmpty,
    }

    public static class FindOperator
    {
        /// <summary>Every operator but IsEmpty and IsNotEmpty compares with a value.</summary>
        public static bool RequiresValue(FindOperatorType findOperator)
        {
            return findOperator != FindOperatorType.IsEmpty && findOperator != FindOperatorType.IsNotEmpty;
        }
    }
}
