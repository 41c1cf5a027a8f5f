namespace CoreDA
{
	/// <summary>
	/// PCNTRPT_OPTIONS is a class that communicates the controls on the
	/// Peak Report Setting dialog to the Peak Report routine.
	/// </summary>
	internal class PCNTRPT_OPTIONS
	{
		//Class Variables

	    internal int time;	    //Include analysis time in report
	    /// <summary>
	    /// The constructor sets nothing, so each int option starts at 0.
	    /// </summary>
	    internal int screen;	//Include injector/tray designation in report
	    internal int printer;	//Send report to printer
	    internal int file;	    //Send report to ASCII file
	    internal int method;	//Include method file reference in report
        /// <summary>
        /// The strings start empty rather than null, so callers can append to them or test their
        /// length without a null check.
        /// </summary>
        internal string filestr = string.Empty; //name of the report file either the user specified one or the default name
	    internal string intParamFile = string.Empty; //the integration parameter file name
	    internal string strMsg = string.Empty;	//temporary message string for reporting problems with opening, writing, etc.
	    internal string strFmt = string.Empty;	//temp format string used for building reports.

		//Class constructor
		public  PCNTRPT_OPTIONS()
		{
		}
	}
}
