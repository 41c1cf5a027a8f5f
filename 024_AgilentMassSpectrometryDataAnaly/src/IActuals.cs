using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// An interface through which all a data item is able to keep track of
    /// any additional values associated with primary data attributes of that
    /// implementation (e.g: mass information on an IBioSequenceResults object).
    /// This is a fairly open interface because of the lack of a limited number of consistent
    /// quanitfiltion from engine to engine or format to format.
    /// </summary>
    /// <remarks>
    /// As of this writing, this is really only used by the Biopolymer classes.  The
    /// implementation checks for the original term "FXActuals" and, if present in the result,
    /// will use it as the actual value in a comparison when someone used the biopolymer "IsMatch"
    /// method.  These tend to be used for importing data in non-Agilent formats.
    /// </remarks>
    public interface IActuals
    {
        /// <summary>
        /// Indicates whether the actual values are present in this object.
        /// </summary>
        bool IsActualsPresent();

        /// <summary>
        /// Gets a data set of actuals for the time specified.  By default, the y-values of the
        /// actuals will be returned.  If x-values are also desired, see
        /// <see cref="GetActualValue"/>.
        /// </summary>
        /// <remarks>
        /// The first column of the dataset is a variant containing the actual names as a string.
        /// The definition of the dataset is as follows:
        /// <list type="bullet">
        /// <item>
        /// <description>Column(0) -string</description>
        /// </item>    
        /// <item>
        /// <description>Column(1) -variant</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <param name="timeInMins">the retention time (in minutes) specifying which actual values
        /// should be returned.</param>
        DataSet GetActuals( double timeInMins );

        ///<summary>
        /// Gets a set of strings containing all the display names of available actuals.
        ///</summary>
        ///<returns>array of strings of all names of actuals.</returns>
        string[] GetActualNames();

        /// <summary>
        /// Gets an actual value's x and y arrays.
        /// </summary>
        /// <param name="actualDisplayName">The name of the actual to be used.</param>
        /// <param name="xArray">return parameter:the x values of the specified actual.  This
        /// could be null if the actual has no x values.</param>
        /// <param name="yArray">return parameter: the y values of the specified actual.  Some
        /// data-er in the system should make sure that this array is never null if an IActual object exists.</param>
        void GetActualValue( string actualDisplayName, out double[] xArray, out double[] yArray );
    }
}
