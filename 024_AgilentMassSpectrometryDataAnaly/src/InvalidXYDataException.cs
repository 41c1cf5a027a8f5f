using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Thrown when problems with Data's X and Y values occur.
    /// </summary>
    public class InvalidXYDataException : ApplicationException
    {
        /// <summary>
        /// The message thrown when exception is unspecified.
        /// </summary>
        private const string invalidXYDataMessage = "Invalid XY data.";

        /// <summary>
        /// Constructor to create an instance of the InvalidXYDataException.
        /// </summary>
        public InvalidXYDataException() : base(Resources.Invalid_XY_Data)
        {
        }

        /// <summary>
        /// Constructor to create an instance of the InvalidXYDataException before
        /// passing it to an exception handler.
        /// </summary>
        /// <param name="auxMessage">Used to show more information.</param>
        public InvalidXYDataException(string auxMessage) : 
            base(string.Format(CultureInfo.CurrentUICulture, "{0} - {1}", Resources.Invalid_XY_Data, auxMessage))
        {
        } // end of constructor


        /// <summary>
        /// Constructor to create an instance of the InvalidXYDataException before
        /// passing it to an exception handler.
        /// </summary>
        /// <param name="auxMessage">Used to show more information.</param>
        /// <param name="inner">Wrapped inner exception.</param>
        public InvalidXYDataException(string auxMessage, Exception inner) : 
            base(string.Format(CultureInfo.CurrentUICulture, "{0} - {1}", Resources.Invalid_XY_Data,auxMessage), inner)
        {
        } // end of constructor
    } // end of class
} // end of namespace
