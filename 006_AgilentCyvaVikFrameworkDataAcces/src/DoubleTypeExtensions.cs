namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
    using System.Threading;

    /// <summary>
    /// Defines extension methods for IDoubleType interface.
    /// </summary>
    public static class DoubleTypeExtensions
    {
        /// <summary>
        /// Evaluates whether two double types are equal.
        /// </summary>
        /// <param name="double1">The first double type.</param>
        /// <param name="double2">The second double type.</param>
        /// <returns>True if the double types are equal, false otherwise.</returns>
        public static bool DoubleTypeEquals(IDoubleType double1, IDoubleType double2)
        {
            // Check if the two object references are the same or both null
            if (ReferenceEquals(double1, double2))
            {
                // Also returns true when both arguments are null.
                return true;
            }

            // Check if one of the object references is null
            if (double1 == null || double2 == null)
            {
                return false;
            }

            // Compare by value
            return double1.Val == double2.Val;
        }

        /// <summary>
        /// Evaluates whether two double types are equal.
        /// </summary>
        /// <param name="double1">The first double type.</param>
        /// <param name="double2">The second double type.</param>
        /// <param name="comparisonMode">The numeric comparison mode.</param>
        /// <param name="precision">A number used while comparing floating point values.</param>
        /// <returns>True if the double types are equal, false otherwise.</returns>
        public static bool DoubleTypeEquals(IDoubleType double1, IDoubleType double2, NumericComparison comparisonMode, double precision)
        {
            // First try default method
            if (DoubleTypeEquals(double1, double2))
            {
                return true;
            }

            // Also return false if there is no precision check required. Values are compared with deafult method anyway above.
            if (comparisonMode == NumericComparison.Default)
            {
                // In default mode the exact comparison above has already decided the result.
                return false;
            }

            // A single null argument reaches this point and is never equal.
            if (double1 == null || double2 == null)
            {
                return false;
            }
            
            // Try to compare within a given precision
            return FloatingPointOperations.AreNumbersEqual(double1.Val, double2.Val, comparisonMode, precision);
        }

        /// <summary>
        /// Returns the string representing the double type.
        /// </summary>
        /// <param name="doubleType">the double type.</param>
        /// <returns>String representation of double type. Null representation if the double type is null.</returns>
        public static string DoubleTypeToString(IDoubleType doubleType)
        {
            // Uses the current thread's culture, so the output differs between machines, for
            // example in the decimal separator.
            return doubleType == null ? Resources.NullValue : doubleType.Val.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat);
        }

        /// <summary>
        /// Evaluates whether two double types are equal.
        /// </summary>
        /// <param name="double1">The first double type.</param>
        /// <param name="double2">The second double type.</param>
        /// <returns>True if the double types are equal, false otherwise.</returns>
        public static bool Equals(this IDoubleType double1, IDoubleType double2)
        {
            // Called as an extension, this overload does not replace object.Equals for calls with
            // one argument of type object.
            return DoubleTypeEquals(double1, double2);
        }

        /// <summary>
        /// Evaluates whether two double types are equal.
        /// </summary>
        /// <param name="double1">The first double type.</param>
        /// <param name="double2">The second double type.</param>
        /// <param name="comparisonMode">The numerical comparison mode.</param>
        /// <param name="precision">A number used while comparing floating point values.</param>
        /// <returns>True if the double types are equal, false otherwise</returns>
        public static bool Equals(this IDoubleType double1, IDoubleType double2, NumericComparison comparisonMode, double precision)
        {
            return DoubleTypeEquals(double1, double2, comparisonMode, precision);
        }

        /// <summary>
        /// Gets the value of the double type object.
        /// </summary>
        /// <param name="baseType">a double type.</param>
        /// <returns>Value of the double type.</returns>
        public static double GetValue(this IDoubleType baseType)
        {
            // A null value gives 0, which cannot be told apart from a real zero; use TryGetValue
            // to tell them apart.
            return baseType == null ? 0 : baseType.Val;
        }

        /// <summary>
        /// Gets the value of the double type object. If the double type is null, returns the specified default value.
        /// </summary>
        /// <param name="baseType">a double type.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value of the double type.</returns>
        public static double GetValue(this IDoubleType baseType, double defaultValue)
        {
            return baseType == null ? defaultValue : baseType.Val;
        }

        /// <summary>
        /// Tries to get the value of the double type object.
        /// </summary>
        /// <param name="baseType">a double type.</param>
        /// <returns>Value of the double type object or null if the double type object is null.</returns>
        public static double? TryGetValue(this IDoubleType baseType)
        {
            return baseType == null ? null : (double?)baseType.Val;
        }

        /// <summary>
        /// Tries to get the value of the double type object. If the double type object is null, returns the specified default value.
        /// </summary>
        /// <param name="baseType">a double type object.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value of the base type object. Or the default value if the base type is null.</returns>
        public static double TryGetValue(this IDoubleType baseType, double defaultValue)
        {
            // Identical to GetValue with a default value.
            return baseType.GetValue(defaultValue);
        }
    }
}
