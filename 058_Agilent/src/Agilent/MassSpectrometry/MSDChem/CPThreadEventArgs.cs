using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// event data passed when a CP command crashes in C#
    /// </summary>
    public class CPCrashedEventArgs : EventArgs
    {
        /// <summary>
        /// With this constructor TheException stays null, so handlers must allow for a null
        /// exception.
        /// </summary>
        public CPCrashedEventArgs()
        {
        }

        public CPCrashedEventArgs( Exception exception )
        {
            TheException = exception;
        }

        /// <summary>
        /// exception that made the command crash
        /// </summary>
        public Exception TheException { get; private set; }
    }

    /// <summary>
    /// event data passed when a CP command is completed
    /// </summary>
    public class CPThreadDoneEventArgs : EventArgs
    {
        public CPThreadDoneEventArgs()
        {
        }

        /// <summary>
        /// CPThread passes a fixed string here, so the value carries no result of the command.
        /// </summary>
        public CPThreadDoneEventArgs( object oPlaceholder )
        {
            Placeholder = oPlaceholder;
        }

        public object Placeholder { get; private set; }
    }
}
