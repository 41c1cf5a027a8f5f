using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{

	/// <summary>
	/// Summary description for PausedMainHelpArgs.
	/// </summary>
	public class PausedMainHelpArgs : EventArgs
	{
		/// <summary>
		/// Creates a new MainHelp Args object
		/// </summary>
		/// <param name="pause"></param>
		public PausedMainHelpArgs(bool pause)
		{
			// Get-only auto property, so the value is fixed at construction.
			Pause = pause;
		}
		
        #region Properties

        /// <summary>
		/// Gets the Pause value
		/// </summary>
		public bool Pause { get; }
        #endregion

	}
}
