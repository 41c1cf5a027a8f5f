namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    using System;

    /// <summary>
    /// Thrown by the command-line parser for a bad switch, parameter or switch declaration.
    /// </summary>
    [Serializable]
    public class CommandLineException : ApplicationException
    {
        public CommandLineException(string message)
            : base(message)
        {
        }

        public CommandLineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
