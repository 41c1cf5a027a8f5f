namespace CoreDA
{
	/// <summary>
	/// MSDA_LIBSRCHRPT_INFO is a class that hold parameters needed to report 
    /// the libsrch results according to the current setting.
	/// </summary>
	internal class MSDA_LIBSRCHRPT_INFO
	{

		public   MSDA_LIBSRCHRPT_INFO()
		{
		}

	    /// <summary>
	    /// usUseRTEINT defaults to false, and every string starts empty rather than null.
	    /// </summary>
	    internal bool usUseRTEINT;
	    internal string strBuf = string.Empty;
	    internal string strFileName = string.Empty;
	    internal string strPathlessFileName = string.Empty;
	    internal string strInitialDir = string.Empty;
	    internal string strTitle = string.Empty;

	}
}
